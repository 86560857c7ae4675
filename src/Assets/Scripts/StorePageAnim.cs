/*
 * Fills the store's buy-button price labels with prices saved in PlayerPrefs under each SKU of
 * InAppPurchaseManager.allSkus, showing "0.00" when none is stored, and exposes the instance
 * through obj.
 */
using UnityEngine;

public class StorePageAnim : MonoBehaviour {

				public GameObject[] BuyBtns=new GameObject[6];
				public Vector3[] Buyposi=new Vector3[6];

				public TextMesh[] BuyPrices;
				private string[] pricesToShow;




				public GameObject CloseBt;
				
				public static StorePageAnim obj;

				void Awake()
				{
								obj = this;
				}
			void Start()
			{
				if(Application.loadedLevelName=="LevelSelection")
				{
					// Label i reads SKU i, so allSkus must hold at least as many entries as
					// BuyPrices.
					for(int i=0;i<BuyPrices.Length;i++)
					{
						BuyPrices[i].text=PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i],"0.00");
					}
				}else{
					for(int i=0;i<BuyPrices.Length;i++)
					{
						BuyPrices[i].text=PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i],"0.00");
					}
				}
				

			}
				public void ShowButtonAnim()
				{


					

				}
				public void HideButtonAnim()
				{
					


				}

}
