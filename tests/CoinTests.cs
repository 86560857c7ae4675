using UnityEngine;
using Xunit;

public class CoinTests
{
	// a catalogue without the wagon (Buy6): its price is not known
	const string World = "{\"store\":{\"products\":["
		+ "{\"product_id\":\"com.calvivia.pastrymania.stack\",\"price\":\"$0.99\"},{\"product_id\":\"com.calvivia.pastrymania.basket\",\"price\":\"$9.99\"},"
		+ "{\"product_id\":\"com.calvivia.pastrymania.chest\",\"price\":\"$49.99\"},{\"product_id\":\"com.calvivia.pastrymania.500coins\",\"price\":\"$2.99\"},"
		+ "{\"product_id\":\"com.calvivia.pastrymania.275coins\",\"price\":\"$1.99\"},{\"product_id\":\"com.calvivia.pastrymania.1475coins\",\"price\":\"$7.99\"}]}}";

	static int Coins { get { return PlayerPrefs.GetInt("GAMEKEY4COINS"); } }
	static int Lives { get { return PlayerPrefs.GetInt("GameLifes"); } }

	static void ToMap(params object[] prefs)
	{
		object[] all = new object[prefs.Length + 2];
		all[0] = "PlayingForFirstTime"; all[1] = 1;
		prefs.CopyTo(all, 2);
		Game.Start(World, all);
		Game.Run("wait 6", "click Menu_Play", "wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void StoreShowsPricesAndEveryBuyIsAnsweredUnpaid()
	{
		ToMap("GAMEKEY4COINS", 100);
		Assert.Contains("shown Map/StorePage", Game.Run("click CoinsPlus"));
		Assert.Equal("$0.99", Game.Text("Price1"));
		Assert.Equal("0.00", Game.Text("Price6"));
		Assert.False(Game.Find("LevelSelection"));
		foreach (string buy in new[] { "Buy1", "Buy6" })
		{
			string o = Game.Run("click " + buy);
			Assert.Contains("purchaseFailedEvent:", o);
			Assert.Contains("tracked renlatia {etype=paidF" + (buy == "Buy6" ? 4 : 1) + "}", o);
			Assert.Contains("GoogleIAB.queryInventory", o);
		}
		string d = Game.Run("click Discount_buy");
		Assert.Contains("purchaseProduct " + InAppPurchaseManager.allSkus[7 + RandomDisc.RandomDiscOffer] + ": not paid", d);
		Assert.Contains("purchaseFailedEvent:", d);
		Assert.Equal(100, Coins);
		Assert.Contains("hidden Map/StorePage", Game.Run("click LS_PUR_Close"));
		Assert.True(Game.Find("LevelSelection"));
	}

	[Fact]
	public void PaidPurchasesAreConsumedIntoCoinsAndLives()
	{
		ToMap("GAMEKEY4COINS", 0, "GameLifes", 1);
		Game.Run("click DiscpopClose", "click CoinsPlus");	// bought from the store page, not the discount popup
		int coins = 0;
		foreach (var p in new[] { new { sku = 0, coins = 25, limit = 0f }, new { sku = 2, coins = 275, limit = 2f }, new { sku = 8, coins = 500, limit = 2f }, new { sku = 9, coins = 1475, limit = 24f } })
		{
			GoogleIAB.TestPurchaseSucceeds(InAppPurchaseManager.allSkus[p.sku]);
			string o = Game.Run("wait 0.2");
			coins += p.coins;
			Assert.Contains("consumeProduct " + InAppPurchaseManager.allSkus[p.sku], o);
			Assert.Contains("mycoins after purchase=" + coins, o);
			Assert.Equal(coins, Coins);
			Assert.Equal(coins.ToString(), Game.Text("totalcoins"));
			Assert.Equal(p.limit, PlayerPrefs.GetFloat("Limit"));
			Assert.Equal(p.sku == 0 ? 1 : 5, Lives);
			Assert.Equal("true", PlayerPrefs.GetString("NoAdsDone"));
			Assert.Contains("\"PTotal\":", o);
		}
		Assert.False(Game.Find("StorePage"));
		Assert.NotEqual("", PlayerPrefs.GetString("UnlimitedLivesPurchased"));
		// once consumed, the inventory holds nothing more to consume
		Assert.DoesNotContain("consumeProduct", Game.Run("click CoinsPlus", "click Buy1"));
		Assert.Equal(coins, Coins);
	}

	[Fact]
	public void VideoAdGivesALifeAndTheButtonRestsTwentySeconds()
	{
		ToMap("GameLifes", 3);
		string page = Game.Run("click LifesPlus");
		Assert.Contains("shown Map/GetMoreLifes", page);
		Assert.Contains("shown TargetBoard/BlackImage", page);
		Assert.Equal("3", Game.Text("LivesTxt"));
		Game.Run("wait 1");
		Assert.Equal(Vector3.one, Game.Find("VideoBtn").transform.localScale);	// popped in
		string o = Game.Run("click VideoBtn");
		Assert.Contains("Successfully you got one life", o);
		Assert.Contains("\"VAds\":", o);
		Assert.Equal(4, Lives);
		Game.Run("wait 2");
		Assert.Equal(0.4f, Game.Find("VideoBtn").GetComponent<Renderer>().material.color.a, 2);
		Assert.DoesNotContain("got one life", Game.Run("click VideoBtn"));	// resting: its collider is off
		Assert.Equal(4, Lives);
		Game.Run("wait 18");
		Assert.Contains("Successfully you got one life", Game.Run("click VideoBtn"));
		Assert.Equal(5, Lives);
		Assert.Contains("text: \"3\" -> \"5\"", Game.Run("click Buttonlives"));
		string close = Game.Run("click LivesClose");
		Assert.Contains("hidden Map/GetMoreLifes", close);
		Assert.Contains("hidden TargetBoard/BlackImage", close);
		Assert.Contains("shown TargetBoard/Target", Game.Run("click 1"));
	}

	[Fact]
	public void VideoAdNeverGoesAboveFiveLives()
	{
		ToMap("GameLifes", 5);
		Game.Run("click Buttonlives");
		Assert.Contains("Successfully you got one life", Game.Run("click VideoBtn"));
		Assert.Equal(5, Lives);
	}

	// the multipliers on the wheel's 8 parts of 45 degrees, from 0 degrees on
	static readonly float[] Parts = { 1f, 2f, 0f, 3f, 0.5f, 5f, 1.5f, 4f };

	static float Spin()
	{
		Game.Run("wait 12");
		float mult = Parts[(int)(Game.Find("SpinWheel").transform.eulerAngles.z / 45) % 8];	// the part where the wheel stopped
		Assert.Equal(mult.ToString(), Game.Text("GetNo"));
		return mult;
	}

	[Fact]
	public void FirstSpinIsFreeAndPaysTheMultiplierOfTheBet()
	{
		ToMap("GAMEKEY4COINS", 100, "SpinCount", 0);
		Assert.Contains("shown TargetBoard/BlackImage", Game.Run("click SpinWheelBtn"));
		Assert.False(Game.Find("LevelSelection"));
		Assert.True(LController.lcpause);
		Assert.Equal("Free", Game.Text("BetAmount"));
		Game.Run("click Spin_Plus");
		Assert.Equal("Free", Game.Text("BetAmount"));
		Assert.Contains("unlockAchievement CgkIpastry_ach_firstspin", Game.Run("click SpinBtn"));
		Assert.Equal(100, Coins);
		float mult = Spin();
		Assert.Equal(100 + (int)(5 * mult), Coins);
		Assert.Equal(Coins.ToString(), Game.Text("TotalMoney"));
		Assert.Equal(mult == 0 ? "000" : " " + (5 * mult).ToString(), Game.Text("GetCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		Game.Run("click Spin_Close", "wait 2");
		Assert.False(Game.Find("SpinWheelAnim"));
		Assert.True(Game.Find("LevelSelection") && !Game.Find("BlackImage") && !LController.lcpause);
	}

	[Fact]
	public void BetMovesByFiveWithinLimitsOnlyWhileStillAndCostsCoins()
	{
		ToMap("GAMEKEY4COINS", 12, "SpinCount", 1);
		Game.Run("click SpinWheelBtn");
		Assert.Equal("5", Game.Text("BetAmount"));
		Game.Run("click Spin_Minus", "click Buttonminus");
		Assert.Equal("5", Game.Text("BetAmount"));
		Game.Run("click Spin_Plus", "click Buttonplus", "click Spin_Plus", "click Buttonplus");
		Assert.Equal("20", Game.Text("BetAmount"));
		// fewer coins than the bet: the wheel does not turn
		Quaternion still = Game.Find("SpinWheel").transform.rotation;
		Assert.Contains("no moneyy", Game.Run("click SpinBtn", "wait 1"));
		Assert.Equal(still.eulerAngles, Game.Find("SpinWheel").transform.rotation.eulerAngles);
		Assert.Equal(12, Coins);
		Game.Run("click Spin_Minus", "click Buttonminus", "click Spin_Minus");
		Assert.Equal("5", Game.Text("BetAmount"));
		Game.Run("click SpinBtn");
		Assert.Equal(7, Coins);
		Game.Run("click Spin_Plus", "click Buttonplus");
		Assert.Equal("5", Game.Text("BetAmount"));
		float mult = Spin();
		Assert.Equal(7 + (int)(5 * mult), Coins);
		Assert.Equal(2, PlayerPrefs.GetInt("SpinCount"));
	}
}
