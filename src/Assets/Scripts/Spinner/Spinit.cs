/*
 * Runs a paid wheel spin: a tap takes the bet from the StoreManager coin balance, Update speeds
 * SpinWheel up and slows it down, and at rest bet times the multiplier from Calc.obj.getvalues()
 * is added back and saved. spinState holds the phase: 0 speeding up, 1 slowing down, 2 idle and
 * ready for a tap. A spin counter kept in PlayerPrefs under "SpinCount" makes a spin free while it
 * is 0 and drives how the bet is clamped and labelled.
 */
using UnityEngine;

public class Spinit : MonoBehaviour
{



				
				/// <summary>
				/// Degrees turned about z in each frame.
				/// </summary>
				float speed;
				int spinAngle;





				/// <summary>
				/// Counted spins, capped at 10 and saved to "SpinCount"; 0 means the next spin is
				/// free.
				/// </summary>
				public static int spincount;
				public static int betAmount;
				int maxparts=8;
				int maxbetamt=20;
				int minbetamt=5;
				int totalmoney;
				
				public GameObject SpinWheel;
				int spinState;
				public GameObject BetAmount;
				public GameObject TotalMoney;
				public GameObject GetNo;
				public GameObject GetCoins;

				public static int betIncrement;
				public static Spinit mee;
				public static bool raisemoney;

				void Start()
				{

								initall();
								


				}

				/// <summary>
				/// Runs on Start and on each OnEnable, so reopening the panel reloads the balance,
				/// sets the bet to 0 and leaves the wheel ready.
				/// </summary>
				void initall()
				{
								raisemoney=true;
								totalmoney = StoreManager.SHOWCOINS();
								betAmount = 0;

								spinAngle = 0;
								betIncrement = 5;
								spincount = PlayerPrefs.GetInt ("SpinCount", spincount);
								speed = 0.005f + Random.Range (4.0f, 8.0f);
								SpinWheel.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
								if (PlayerPrefs.GetInt("SpinCount",spincount) <= 0)
								{
												BetAmount.GetComponent<TextMesh>().text = "Free";
								}
								else
								{
												 spincount=PlayerPrefs.GetInt("SpinCount",spincount);
												BetAmount.GetComponent<TextMesh>().text = betAmount.ToString();
								}
								
								TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();
								GetNo.GetComponent<TextMesh>().text = "?";
								spinState = 2;
				}
				void OnEnable()
				{
								initall();
				}
				/// <summary>
				/// Zeroing the saved count makes the next spin free again.
				/// </summary>
				void checkhours()
				{
								PlayerPrefs.SetInt("SpinCount", 0);
				}



				void OnMouseDown()
				{
						// While no spin is counted, the parent is asked to unlock the first-spin
						// achievement.
						if (spincount == 0) {
							transform.parent.gameObject.SendMessage("NewAcheivement");
						}
								if(spinState == 2)
								{
												// A bet of 0 passes with any balance, which is how
												// the free spin works.
												if(totalmoney>=betAmount)
												{

													totalmoney -= betAmount;
													StoreManager.SaveCoins(totalmoney);
													raisemoney=false;
													spincount=spincount+1;
													
													if(spincount>=10)
													{
														spincount=10;
													}
													PlayerPrefs.SetInt("SpinCount", spincount);
													BetAmount.GetComponent<TextMesh>().text = betAmount.ToString();

													// Starting speed is 5 to 9 degrees per frame.
													speed =1+  Random.Range(4.0f, 8.0f);
													spinState = 0;
												}
											else
												{
												print("no moneyy  go to store pageee");
												}
								}
								TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();

								GetNo.GetComponent<TextMesh>().text = "?";
								GetCoins.GetComponent<TextMesh>().text = " ??";
				}



				int anglemin;
				int anglemax;
				float multimoney;
				int getangle(int part)
				{
								// Integer sector bounds for 8 parts of 45 degrees: for part 2,
								// getangle gives 90 and getangle2 gives 135.
								angle=360/maxparts * part;
								return angle;
				}
				int partnum;
				int angle;
				int getangle2(int part)
				{
								angle=360/maxparts*(part+1);
								return angle;
				}
			
				void changebet()
				{
						raisemoney=true;
				}

								
				void Update()
				{
								// Once a spin is counted, the bet is clamped to 5..20 on every
								// frame, so a bet of 0 becomes 5 and a bet of 25 becomes 20.
								if (PlayerPrefs.GetInt("SpinCount",spincount) <= 0)
								{
												BetAmount.GetComponent<TextMesh>().text = "Free";
								}
								else
								{
									spincount=PlayerPrefs.GetInt("SpinCount",spincount);
								if(betAmount<=0 &&spincount==0 )
								{

									betAmount=0;
									BetAmount.GetComponent<TextMesh>().text = "Free";
								}
								else
								{

									if(betAmount>=maxbetamt)
									{

										betAmount=maxbetamt;
									}
									if(betAmount<=minbetamt && spincount>0 )
									{
										betAmount=minbetamt;
									}

									TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();
									BetAmount.GetComponent<TextMesh>().text = betAmount.ToString();
								}
								}
								
								if (spinState == 0)
								{
												SpinWheel.transform.Rotate (0, 0, -speed);
												// Speeding up by 0.175 per frame, a start of 6
												// reaches 14 after about 46 frames.
												speed = speed + 0.175f;
												if (speed >= 14)
												{
													spinState = 1;
												}
								}
								if (spinState == 1)
								{
												SpinWheel.transform.Rotate (0, 0, -speed);
												// Slowing by 0.0552 per frame, a speed of 14 falls
												// to 0 after about 254 frames.
												speed = speed - 0.0552f;
								}
								if (speed <= 0 && spinState != 2)
								{
												print ("kkkkkkkkkkkkkkk");

												speed = 0;
												spinState = 2;
												if (spincount <= 1 && betAmount != 0)
												{
															betAmount=minbetamt;
												}

												multimoney = Calc.obj.getvalues();			
												// The cast truncates the payout: a bet of 5 at a
												// multiplier of 1.5 adds 7.
												totalmoney = totalmoney + (int)((betAmount * multimoney));

												GetCoins.GetComponent<TextMesh>().text = " "+(betAmount * multimoney).ToString();
					if(betAmount * multimoney==0)
					{
						GetCoins.GetComponent<TextMesh>().text = "000";
					}
												GetNo.GetComponent<TextMesh>().text = multimoney.ToString();
												TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();
												StoreManager.SaveCoins(totalmoney);
					// Half a second after the result, changebet sets raisemoney back to true.
					Invoke("changebet",0.5f);
												return;
								}
				}
}
