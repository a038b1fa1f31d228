// Stand-in for the TalkingData game analytics payment events (TDGAVirtualCurrency). It records
// nothing and sends nothing.
public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
	}
}
