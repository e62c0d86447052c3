using System.Windows.Forms;

namespace SkinControl
{
    /// <summary>
    /// 用来表示一个鼠标按下的委托
    /// </summary>
    /// <param name="sender"></param>
    public delegate void MouseDownEventHandler(object sender);
}
