/// <summary>
/// 图册
/// </summary>
public struct PhotoAndText
{
    #region 图册

    /// <summary>
    /// id值
    /// </summary>
    public int _ID;
    /// <summary>
    /// 文本内容
    /// </summary>
    public string _Text;

    #endregion

}
