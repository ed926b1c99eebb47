using System.Windows.Forms;
using Global;
using BizEntity;
using HttpTransport;
using common;

namespace CommonUserControl
{
    public partial class ElroLinConfig : UserControl
    {
    }
}
