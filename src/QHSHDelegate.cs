namespace SkinControl
{
    //委托
    public delegate void QHSHDelegate(object sender);
}
