/*
 * Handles taps on the booster buttons by matching each button's GameObject name against the
 * StoreManager booster names. The shared static selectedPowerIs and the per-slot clickcount flags
 * record the single armed booster. A tap on an unlocked booster with stock toggles its selection;
 * with no stock it asks BoosterStrip for a purchase confirmation; a locked one opens the lock
 * popup. ConformPurchasesBooster later settles that pending purchase through StoreManager, adds
 * three to powerPacks and saves. addCakes, run a second after Start, credits colour cakes granted
 * elsewhere.
 */
using UnityEngine;
using Parse;

public class Extrapack_btns : MonoBehaviour {
	public static string selectedPowerIs="None";
	public static string powerOnpanel="None";
	
	/// <summary>
	/// Holds one flag per booster slot, indexed like powerPacks (0 LOLYPOP through 7 COLORCHANGER);
	/// 1 marks the selected slot. The array is static, so all buttons share it, and Start on any
	/// button recreates it.
	/// </summary>
	private static int[] clickcount;

	private void Start()
	{

		clickcount= new int[8];
		selectedPowerIs="None";

		// addCakes changes ExtraPack.powerPacks, which ExtraPack.Start replaces with the stored
		// array, so the credit lands on that array only if ExtraPack has started by then.
		Invoke("addCakes",1);
	}

	private void addCakes()
	{
		Debug.Log ("Add color cakes " + gameConfigs.AddColorCakes);
		if(gameConfigs.AddColorCakes!=0)
		{
			// Slot 1 is MAGICBALL and is capped at 5: holding 3 and being granted 4 gives 7, which
			// is stored as 5.
			ExtraPack.powerPacks [1] += gameConfigs.AddColorCakes;
			if(ExtraPack.powerPacks[1]>=5)
			{
				ExtraPack.powerPacks[1] = 5;
			}
			ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.MAGICBALL);
			StoreManager.saveBoosterArray(ExtraPack.powerPacks);
		}
		// The grant is reset even when nothing was added, so it is applied at most once.
		gameConfigs.AddColorCakes = 0;
	}

	public static void ClearPurchases()
	{
		selectedPowerIs="None";
	}

	/// <summary>
	/// Clears the highlight and every flag but leaves selectedPowerIs as it is; callers that
	/// deselect set it to None themselves.
	/// </summary>
	public static void clearSelections()
	{
		BoosterStrip.obj.HiLightDownToNorm();
		for (int i=0;i<clickcount.Length;i++)
		{
			clickcount[i]=0;
		}
	}
	
	/// <summary>
	/// Called right after a purchase confirmation opens. It resets highlights, refreshes the shown
	/// counts and clears all flags, but keeps selectedPowerIs naming the booster for
	/// ConformPurchasesBooster.
	/// </summary>
	private void commonCodeForPowerUps()
	{
		Debug.Log ("deselct effect");
		BoosterStrip.obj.HiLightDownToNorm ();
		ExtraPack.mee.updatePowerpackText ();
		clearSelections ();
	}
	
	/// <summary>
	/// Depends on selectedPowerIs still naming the booster chosen before the confirmation. In the
	/// matching branch, a true result from the StoreManager getter adds 3 to that slot and posts
	/// POWERUP_BUY_STATUS; false opens the purchase page. The array is saved and the selection
	/// cleared whatever the outcome, even if no branch matched.
	/// </summary>
	public static void  ConformPurchasesBooster()
	{
		if (selectedPowerIs == StoreManager.LOLYPOP)
		{
			if (StoreManager.GET_LOLYPOP())
			{
				ExtraPack.powerPacks [0] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.LOLYPOP);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.MAGICBALL)
		{
			if (StoreManager.GET_MAGICALBALL())
			{
				ExtraPack.powerPacks [1] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.MAGICBALL);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.ROCKET_H)
		{
			if (StoreManager.GETROWCLEAR_BOOSTER())
			{
				ExtraPack.powerPacks [2] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.ROCKET_H);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.ROCKET_V)
		{
			if (StoreManager.GETCOLUMNCLEAR_BOOSTER())
			{
				ExtraPack.powerPacks [3] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.ROCKET_V);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.CHOCO_PLUS_PWR)
		{
			if (StoreManager.GET_CHOCOPLUSPOWER())
			{
				ExtraPack.powerPacks [4] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.CHOCO_PLUS_PWR);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.FREESWITCH)
		{
			if (StoreManager.GET_FREESWITCH())
			{
				ExtraPack.powerPacks [5] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.FREESWITCH);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.CHOCOGRID)
		{
			if (StoreManager.GET_CHOCOGRID())
			{
				ExtraPack.powerPacks [6] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.CHOCOGRID);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		if (selectedPowerIs == StoreManager.COLORCHANGER)
		{
			if (StoreManager.GET_COLORCHANGER())
			{
				ExtraPack.powerPacks [7] += 3;
				ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS,StoreManager.COLORCHANGER);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}

		StoreManager.saveBoosterArray(ExtraPack.powerPacks);
		ClearPurchases();
	}
	
	
	
	void OnMouseUpAsButton()
	{
		
		// Taps are ignored once the game is over. The branches below are tested in sequence; one
		// that deselects sets selectedPowerIs to None, so no later branch can match.
		if (!WinningConditions.obj.isGameOver)
		{
			// Button GameObjects must be named exactly like the StoreManager booster constants, or
			// no branch matches.
			selectedPowerIs=this.name;
			if(selectedPowerIs==StoreManager.LOLYPOP)
			{
				if(BoosterStrip.LolyPopEnabled==true)
				{
				if(ExtraPack.powerPacks[0]>0)
				{
					// Toggle: a slot at 0 becomes the only selected one after every flag is
					// cleared, and a second tap on the same button clears all flags and drops the
					// selection.
					if(clickcount[0]<=0)
					{
						clearSelections();
						clickcount[0]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						clearSelections();
						selectedPowerIs="None";
					}
				}

				else{
					// With no stock, the confirmation opens and selectedPowerIs stays set, so
					// ConformPurchasesBooster knows what to buy.
					BoosterStrip.obj.ShowPurchaseConform(1);
					commonCodeForPowerUps();
				}
				}else{
					BoosterLockPopup.Obj.ShowBoosterLockpopup(0, "Pastry Popper", 5);
				}
			}
			if(selectedPowerIs==StoreManager.MAGICBALL)
			{
				if(BoosterStrip.MagicStickEnabled==true)
				{
				if(ExtraPack.powerPacks[1]>0)
				{
					if(clickcount[1]<=0)
					{
						clearSelections();
						clickcount[1]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						selectedPowerIs="None";
						clearSelections();
					}
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(2);
					commonCodeForPowerUps();
				}
				}else{
					BoosterLockPopup.Obj.ShowBoosterLockpopup(3, "Color Cake", 11);
				}
			}
			
			// The enabled flag is part of this condition, so a disabled horizontal rocket shows no
			// lock popup and the tap only sets selectedPowerIs.
			if(selectedPowerIs== StoreManager.ROCKET_H && BoosterStrip.RocketHEnabled)
			{
				if(ExtraPack.powerPacks[2]>0)
				{
					if(clickcount[2]<=0)
					{
						clearSelections();
						clickcount[2]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						selectedPowerIs="None";
						clearSelections();
					}
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(8);
					commonCodeForPowerUps();
				}
			}
			if(selectedPowerIs== StoreManager.ROCKET_V && BoosterStrip.RocketVEnabled)
			{
				if(ExtraPack.powerPacks[3]>0)
				{
					if(clickcount[3]<=0)
					{
						clearSelections();
						clickcount[3]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						selectedPowerIs="None";
						clearSelections();
					}
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(8);
					commonCodeForPowerUps();
				}
			}
			if(selectedPowerIs== StoreManager.CHOCO_PLUS_PWR)
			{
				if(BoosterStrip.ChacoPlusEnabled==true)
				{
				if(ExtraPack.powerPacks[4]>0)
				{
					if(clickcount[4]<=0)
					{
						clearSelections();
						clickcount[4]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						selectedPowerIs="None";
						clearSelections();
					}
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(3);
					commonCodeForPowerUps();
				}
				}else{
					BoosterLockPopup.Obj.ShowBoosterLockpopup(1, "Criss Cross Cutters", 7);
				}
			}
			if(selectedPowerIs== StoreManager.FREESWITCH)
			{
				if(BoosterStrip.FreeSwitchEnabled==true)
				{
				if(ExtraPack.powerPacks[5]>0)
				{
					if(clickcount[5]<=0)
					{
						clearSelections();
						clickcount[5]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else {

					// If we deselect the freeswitch we should reset the variable
							selectedPowerIs = "None";
							clearSelections ();
							ExtraPack.Switchfreely = false;
							Debug.Log("Free Switch Deactivated..");
					}
								
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(4);
					commonCodeForPowerUps();
				}
				}else{
					BoosterLockPopup.Obj.ShowBoosterLockpopup(4, "Oven Mittens", 12);
				}
			}
			if(selectedPowerIs== StoreManager.CHOCOGRID)
			{
				if(BoosterStrip.ChacoGridEnabled==true)
				{
				if(ExtraPack.powerPacks[6]>0)
				{
					if(clickcount[6]<=0)
					{
						clearSelections();
						clickcount[6]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						selectedPowerIs="None";
						clearSelections();
					}
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(5);
					commonCodeForPowerUps();
				}
				}else{
					BoosterLockPopup.Obj.ShowBoosterLockpopup(2, "Flavour Bomb", 9);
				}
			}
			// Like the rockets: when ColorChangerEnabled is false, the tap shows no popup and only
			// sets selectedPowerIs.
			if(selectedPowerIs== StoreManager.COLORCHANGER && BoosterStrip.ColorChangerEnabled)
			{
				if(ExtraPack.powerPacks[7]>0)
				{
					if(clickcount[7]<=0)
					{
						clearSelections();
						clickcount[7]=1;
						BoosterStrip.obj.HiLightIcon(selectedPowerIs);
					}
					else{
						selectedPowerIs="None";
						clearSelections();
					}
				}
				else{
					BoosterStrip.obj.ShowPurchaseConform(8);
					commonCodeForPowerUps();
				}
			}
		}
	}
}
