/*
 * Wraps a list of BaseInfoCamListItem entries that is null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class BaseInfoCameraState
    {
        private List<BaseInfoCamListItem> camList;
    }
}
