/*
 * Purchase duration and currency options; oneDaySilver is the default value zero.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
	public enum PurchaseTypeEnum
	{
		oneDaySilver,
		sevenDaySilver,
		sevenDayGold,
		foreverGold,
		onceGold,
		onceSilver
	}
	}
