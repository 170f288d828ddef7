/*
 * Drains a UI fill bar while the car moves and refills it while the car is stopped inside a
 * fillingpoint trigger. An empty bar hides the HUD, shows the fail panel, nearly stops time and
 * pauses audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class filling : MonoBehaviour {

	public GameObject Levelfail;
	public Image cooldown;
	public bool coolingDown;
	public float waitTime;
	bool oneTime= true;
	public GameObject Hud;
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(RCC_CarControllerV3.speedcheck> 10)
		{


			if(coolingDown)
			{

				// With waitTime 10, each second above speed 10 removes 1/10/2 = 0.05, so a full
				// bar empties in 20 seconds.
				cooldown.fillAmount -= 1/ waitTime * Time.deltaTime/2;
				if(cooldown.fillAmount <=0)
				{


					Hud.SetActive(false);
					Levelfail.SetActive(true);
					if(oneTime==true)
					{
						print("check condition");
					}
					
					oneTime=false;
					Time.timeScale = 0.00001f;
							AudioListener.pause=true;
				}
			}


		}
	}



	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag=="fillingpoint" && RCC_CarControllerV3.speedcheck < 5 && coolingDown)
		{
			// Refills at 0.1 per second, but only below speed 5 and while coolingDown is set.
			cooldown.fillAmount += 0.1f * Time.deltaTime; 
		
		}

	}
	void OnTriggerExit(Collider col)
	{
		print ("okayy ");
		if(col.gameObject.tag=="fillingpoint" && RCC_CarControllerV3.speedcheck >3)
		{
			print ("gaye Paisy");
			// Driving out of a fillingpoint faster than speed 3 costs 100 coins.
			PlayerPrefs.SetInt("EarnCoins",PlayerPrefs.GetInt("EarnCoins")- 100);
		}

	}
}
