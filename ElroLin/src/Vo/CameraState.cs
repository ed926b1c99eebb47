/*
 * Wraps a list of CamListItem entries that is null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElroLin.Vo
{
    public class CameraState
    {
        private List<CamListItem> camList;

    }
}
