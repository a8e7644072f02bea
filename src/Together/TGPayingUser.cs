namespace Together
{
    /// <summary>
    /// Tiers run from non-paying to large payers; the underlying integer values 0 to 3 follow this
    /// order.
    /// </summary>
    public enum TGPayingUser
    {
        TGNonPayingUser, //非付费用户
        TGSmallPaymentUser, //小额付费用户
        TGMediumPaymentUser, //中额付费用户
        TGLargePaymentUser //大额付费用户
    }
}
