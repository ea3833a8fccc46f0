using System.Windows.Forms;

namespace VELVENEX.UI
{
}
