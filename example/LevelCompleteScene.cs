// The level-complete page and the analytics wiring of the board.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void LevelCompletePages(GameObject root)
	{
		// ParseTest PUTs to the Parse stand-in's REST endpoint when the game pauses
		Obj("ParseTest", root, typeof(ParseTest)).GetComponent<ParseTest>().ParseServerUrl = Parse.ParseServer.Start();

		GameObject lc = Child(root, "LevelCom");
		LcAnim a = lc.AddComponent<LcAnim>();
		a.Welldone_Char = Blank("Welldone_Char", lc);
		a.Welldone_Char.AddComponent<MainCharacter>();
		GameObject shuffle = Obj("ShuffleAnimation", lc, typeof(ShuffleAnimation));
		shuffle.GetComponent<ShuffleAnimation>().bubbles = new[] { Blank("Bubble1", shuffle), Blank("Bubble2", shuffle), Blank("Bubble3", shuffle) };

		// the board: level, score, best score, stars, next, close, share tick
		a.LcPage = Blank("LcPage", lc);
		a.Board1 = Blank("Board1", a.LcPage);
		a.Level_no = Blank("Level_no", a.Board1).GetComponent<TextMesh>();
		a.Score = Blank("Score", a.Board1);
		a.BestScoreTxt = Blank("BestScoreTxt", a.Board1);
		a.BestScore = Blank("BestScore", a.Board1);
		a.Star1 = Blank("Star1", a.Board1);
		a.Star2 = Blank("Star2", a.Board1);
		a.Star3 = Blank("Star3", a.Board1);
		a.Charactor = Blank("Charactor", a.Board1);
		a.Charactor.AddComponent<CharacterLevelComplete>();
		a.GoodJob = Blank("GoodJob", a.Board1);
		a.GoodJob.GetComponent<TextMesh>().text = "Good job";
		a.Board2 = Blank("Board2", a.LcPage);
		a.NextBtn = Button("LC_Next", a.Board2);
		a.shareTickMark = Button("tickShareBox", a.Board2);
		a.shareUnTickMark = Button("untickShareBox", a.Board2);
		a.FBButton = LcShareButton("FBButton", a.Board2, false);
		a.CloseBtn = Button("LC_Close", a.LcPage);
		a.FbLike = Button("FBLikeNew", a.LcPage);
		a.Gems = new GameObject[0];
		a.Cake = Blank("Cake", a.LcPage);
		a.Effect = EngineHost.NewPrefab("StarEffect");
		a.StarEff_1_posi = Blank("StarEff_1_posi", a.Star1);
		a.StarEff_2_posi = Blank("StarEff_2_posi", a.Star2);
		a.StarEff_3_posi = Blank("StarEff_3_posi", a.Star3);
		a.LcPage.SetActive(false);

		// booster unlocked popups (hidden at start)
		a.Booster_Popup = Blank("Booster_Popup", lc);
		a.Booster_text = Blank("Booster_text", a.Booster_Popup).GetComponent<TextMesh>();
		a.boosterunlock = Blank("boosterunlock", lc);
		GameObject u = a.boosterunlock;
		a.lolipop_pwr = Blank("lolipop_pwr", u); a.magic_pwr = Blank("magic_pwr", u); a.chacoplus_pwr = Blank("chacoplus_pwr", u);
		a.grid_pwr = Blank("grid_pwr", u); a.swap_pwr = Blank("swap_pwr", u); a.blackbg = Blank("blackbg", u);
		a.boostername = Blank("boostername", u).GetComponent<TextMesh>();
		a.boosternametxt = Blank("boosternametxt", u).GetComponent<TextMesh>();
		a.boosternametxt2 = Blank("boosternametxt2", u).GetComponent<TextMesh>();

		// the popups Next opens: rating, pastry fact
		a.RatingPopup = Blank("RatingPopup", lc);
		Button("Rating_Yes", a.RatingPopup);
		Button("Rating_No", a.RatingPopup);
		a.FactPopup = Blank("FactPopup", lc);
		a.pastrFact_txt = Blank("FactTxt", a.FactPopup).GetComponent<TextMesh>();
		Button("Fact_close", a.FactPopup);
		LcShareButton("Fact_share", a.FactPopup, true);

		// the daily challenge's gold box, shown instead of the board till opened
		a.GoldBox = Blank("GoldBox", lc);
		GoldCoinBox box = a.GoldBox.AddComponent<GoldCoinBox>();
		box.Lid = Blank("Lid", a.GoldBox);
		box.CoinsTxt = Blank("CoinsTxt", a.GoldBox).GetComponent<TextMesh>();
		Button("GoldBoxCLose", a.GoldBox);
		a.GoldBox.SetActive(false);
	}

	/// <summary>A Facebook share button (logs in first when logged out).</summary>
	static GameObject LcShareButton(string name, GameObject parent, bool fact)
	{
		GameObject g = Button(name, parent, typeof(FBLoginButton));
		FBLoginButton b = g.GetComponent<FBLoginButton>();
		b.IsShare = b.ShouldBeActive = true;
		b.IsFactShare = fact;
		b.RefBtn = new GameObject[0];
		b.LoginText = Blank("BtnText", g).GetComponent<TextMesh>();
		return g;
	}
}
