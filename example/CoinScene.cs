// The map's coin pages: store, lives, spin wheel.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void CoinPages(GameObject root)
	{
		TargetBoard tb = Child(root, "TargetBoard").GetComponent<TargetBoard>();
		GameObject hud = Obj("CoinsHud", root);
		Blank("totalcoins", hud);
		Button("CoinsPlus", hud);
		Button("LifesPlus", hud);
		Button("Buttonlives", hud, typeof(Buttonlives));
		Button("SpinWheelBtn", hud);

		// the store (TargetBoard.ShowStorepage): inactive until shown, its prices read when it first starts
		StorePageAnim store = Obj("StorePage", root, typeof(StorePageAnim)).GetComponent<StorePageAnim>();
		tb.StorePage = store.gameObject;
		store.BuyPrices = new TextMesh[6];
		for (int i = 0; i < 6; i++)
		{
			store.BuyBtns[i] = Button("Buy" + (i + 1), store.gameObject);
			store.BuyPrices[i] = Blank("Price" + (i + 1), store.BuyBtns[i]).GetComponent<TextMesh>();
		}
		store.CloseBt = Button("LS_PUR_Close", store.gameObject);
		store.gameObject.SetActive(false);

		// the lives page: Buttonlives finds it by name and hides it
		GetMoreLifeAnim lives = Obj("GetMoreLifes", root, typeof(GetMoreLifeAnim)).GetComponent<GetMoreLifeAnim>();
		lives.LivesTxt = Blank("LivesTxt", lives.gameObject).GetComponent<TextMesh>();
		lives.Buttons = new[] { Blank("VideoBtn", lives.gameObject) };
		lives.Buttons[0].AddComponent<onMouseDownFun>();
		Button("LivesClose", lives.gameObject);

		// the spin wheel, off screen until shown
		SpinWheelAnim wheel = Obj("SpinWheelAnim", root, typeof(SpinWheelAnim)).GetComponent<SpinWheelAnim>();
		wheel.transform.localPosition = new Vector3(0, 12, 0);
		wheel.SpinBtn = Button("SpinBtn", wheel.gameObject, typeof(Spinit));
		wheel.CloseBtn = Button("Spin_Close", wheel.gameObject);
		Spinit spin = wheel.SpinBtn.GetComponent<Spinit>();
		spin.SpinWheel = Obj("SpinWheel", wheel.gameObject, typeof(Calc));
		spin.BetAmount = Blank("BetAmount", wheel.gameObject);
		spin.TotalMoney = Blank("TotalMoney", wheel.gameObject);
		spin.GetNo = Blank("GetNo", wheel.gameObject);
		spin.GetCoins = Blank("GetCoins", wheel.gameObject);
		Button("Spin_Plus", wheel.gameObject);
		Button("Spin_Minus", wheel.gameObject);
		Button("Buttonplus", wheel.gameObject, typeof(Buttonplus));
		Button("Buttonminus", wheel.gameObject, typeof(Buttonminus));
	}
}
