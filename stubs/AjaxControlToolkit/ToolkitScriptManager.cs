// Replacement for AjaxControlToolkit's ToolkitScriptManager: the page's ScriptManager, nothing more.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
