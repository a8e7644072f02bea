/// <summary>
/// 命名规则:接口
/// </summary>
public interface ITouch
{
    #region 接口

    /// <summary>
    /// 点击
    /// </summary>
    void ITouchClick();
    /// <summary>
    /// 持续按住
    /// </summary>
    void ITouchStay();

    #endregion
}
