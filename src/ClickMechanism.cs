/*
 * Runs an incremental clicker game in which each click fills a 24-step progress bar, and each full
 * bar pays out distance according to the current vehicle type. Start loads saved progress from
 * PlayerPrefs, finds the UI objects by name and starts a repeating AutoClick timer. Manual clicks,
 * the Left Alt key and auto-click all go through ButtonClick. ChangeClickType routes a vehicle
 * number to a per-vehicle method that either switches to an owned vehicle or buys one. The first
 * vehicles are bought with unspent distance, while Car, Speedboat and Plane are bought by trading
 * in lower vehicles. CheckMeterAndEnable recomputes which vehicle buttons accept clicks from the
 * same counters.
 */
using UnityEngine.UI;
using UnityEngine;

public class ClickMechanism : MonoBehaviour 
{
	/// <summary>
	/// The order matches the numbers 1 to 8 used by ChangeClickType and the argument order of
	/// ControlTypeButtons, and GetClickPointByType maps each value to its payout.
	/// </summary>
	public enum clickType { Run, RunningShoe, SkateBoard, Bicycle, Bike, Car, Speedboat, Plane };
	/// <summary>
	/// Start fills these static references with GameObject.Find or a tag lookup, so every method
	/// that touches them depends on Start having run and on each name existing in the scene.
	/// </summary>
	public static GameObject click_button = null;
	public static GameObject unspentDistance_text;
	public static GameObject textTotalDistance;
	public static GameObject progressBar_slider;	
	public static GameObject textByVehicle;
	public static GameObject toggle_autoClick;
	public static GameObject text_runningshoe;
	public static GameObject text_skateboard;
	public static GameObject text_bycycle;
	public static GameObject text_bike;
	public static GameObject text_car;
	public static GameObject text_speedboat;
	public static GameObject text_plane;
	public static GameObject text_info;
	public static GameObject buttonRun;
	public static GameObject buttonRunningshoe;
	public static GameObject buttonSkateboard;
	public static GameObject buttonBicycle;
	public static GameObject buttonBike;
	public static GameObject buttonCar;
	public static GameObject buttonSpeedboat;
	public static GameObject buttonPlane;

	/// <summary>
	/// Counts filled steps from 0 to 23, and the slider shows it as a fraction of 24.
	/// </summary>
	float progressBarValue;
	/// <summary>
	/// Unspent distance, which grows on each payout and drops by the price of each purchase.
	/// </summary>
	public static int distanceMeter = 0;
	/// <summary>
	/// Lifetime distance, which only grows in the shown code and gates the first unlock at 2480.
	/// </summary>
	int totalDistance = 0;
	int totalBike = 0;
	int totalCar = 0;
	int totalSpeedboat = 0;
	int totalPlane = 0;
	/// <summary>
	/// Trade-in sizes: a purchase requires strictly more than this count, so 11 bikes are needed to
	/// get a car, and 10 of them are consumed.
	/// </summary>
	int requiredBike = 10;
	int requiredCar = 10;
	int requiredCarNSpeedboat = 10;
	/// <summary>
	/// Ownership and unlock states are kept as 0 or 1 ints so they can be stored with
	/// PlayerPrefs.SetInt.
	/// </summary>
	int hasRunningshoe = 0;
	int hasSkate = 0;
	int hasBycycle = 0;
	int isUnLockedBike = 0;
	int isUnLockedCar = 0;
	int isUnLockedSpeedboat = 0;
	int isUnLockedPlane = 0;
	/// <summary>
	/// Scratch field that GetClickPointByType overwrites on every call.
	/// </summary>
	int returnvalue = 0;
	public static clickType enumClick = clickType.Run;
	int clickCount = 0;
	bool isAutoClickOn;

	// Use this for initialization
	void Start () 
	{
		// Load must come first so the counters are filled before the texts and slider below are
		// written from them.
		Load();


		click_button = GameObject.Find("Click");
		toggle_autoClick = GameObject.Find("AutoClick_toggle");
		unspentDistance_text = GameObject.Find("Distance");
		textTotalDistance = GameObject.Find("TextTotalDistance");
		progressBar_slider = GameObject.FindGameObjectWithTag ("SliderProgressBar");
		textByVehicle = GameObject.Find("TextByVehicle");
		text_runningshoe = GameObject.Find("TextRunningshoe");
		text_skateboard = GameObject.Find("TextSkateboard");
		text_bycycle = GameObject.Find("TextBycycle");
		text_bike = GameObject.Find("TextBike");
		text_car = GameObject.Find("TextCar");
		text_speedboat = GameObject.Find("TextSpeedboat");
		text_plane = GameObject.Find("TextPlane");
		text_info = GameObject.Find ("TextInfo");
		// Hidden until PrintInfo shows a message.
		text_info.SetActive (false);

		PrintElements ();

		unspentDistance_text.GetComponent<Text> ().text = distanceMeter.ToString();
		// Converts steps to slider range, for example 12 / 24 = 0.5.
		progressBar_slider.GetComponent<Slider>().value = progressBarValue / 24;
		textTotalDistance.GetComponent<Text> ().text = totalDistance.ToString();

		buttonRun = GameObject.Find("ButtonRun");
		buttonRunningshoe = GameObject.Find("ButtonRunningshoe");
		buttonSkateboard = GameObject.Find("ButtonSkateboard");
		buttonBicycle = GameObject.Find("ButtonBycycle");
		buttonBike = GameObject.Find("ButtonBike");
		buttonCar = GameObject.Find("ButtonCar");
		buttonSpeedboat = GameObject.Find("ButtonSpeedboat");
		buttonPlane = GameObject.Find("ButtonPlane");
		// Disables every vehicle button, then CheckMeterAndEnable re-enables the ones the saved
		// progress allows.
		ControlTypeButtons (false, false, false, false, false, false, false, false);
		CheckMeterAndEnable ();

		isAutoClickOn = toggle_autoClick.GetComponent<Toggle> ().isOn;

		// Calls AutoClick every 0.04 s, which is 25 times a second, starting at once; with the
		// toggle on, a payout arrives every 24 calls, about 0.96 s.
		InvokeRepeating ("AutoClick", 0f, 0.04f);






	}


	/// <summary>
	/// Copies the ownership flags and vehicle counts into their labels.
	/// </summary>
	void PrintElements()
	{
		text_runningshoe.GetComponent<Text> ().text = hasRunningshoe.ToString ();
		text_skateboard.GetComponent<Text> ().text = hasSkate.ToString ();
		text_bycycle.GetComponent<Text> ().text = hasBycycle.ToString ();
		text_bike.GetComponent<Text> ().text = totalBike.ToString ();
		text_car.GetComponent<Text> ().text = totalCar.ToString ();
		text_speedboat.GetComponent<Text> ().text = totalSpeedboat.ToString ();
		text_plane.GetComponent<Text> ().text = totalPlane.ToString ();
	}


	/// <summary>
	/// Runs on the repeating timer whether or not auto-click is on, so button enabling and count
	/// labels are refreshed 25 times a second regardless.
	/// </summary>
	void AutoClick()
	{
		// While the toggle is on, the manual button is hidden and the timer clicks instead.
		if (toggle_autoClick.GetComponent<Toggle> ().isOn)
		{
				click_button.SetActive (false);

				ButtonClick();

		}
		else
		{
				click_button.SetActive(true);
		}

		    CheckMeterAndEnable ();

			PrintElements ();

	}


	// Update is called once per frame
	void Update () 
	{
		// GetKeyDown is true only on the frame the key goes down, so holding Left Alt gives one
		// click.
		if(Input.GetKeyDown(KeyCode.LeftAlt)) 
		{
			ButtonClick();

		}
			
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
			
	}



	/// <summary>
	/// Every click either advances the bar one step or, on the 24th click from an empty bar, pays
	/// out and resets the bar to 0.
	/// </summary>
	public void ButtonClick()
	{

		clickCount++;



		//progressbar not full progress
		if (progressBarValue < 23) 
		{
			progressBarValue += 1f;
			progressBar_slider.GetComponent<Slider> ().value = (progressBarValue / 24);
			// The partial bar is saved on every click; distances at a payout and at a purchase.
			PlayerPrefs.SetFloat ("ProgressBarValue", progressBarValue);

		}
		else 
		{
			// Both calls return the same value because enumClick cannot change between them; on
			// Bicycle, for example, both totals grow by 1000.
			distanceMeter += GetClickPointByType ();
			totalDistance += GetClickPointByType ();
			progressBarValue = 0f;
			SaveProgressBarValue ();
			progressBar_slider.GetComponent<Slider> ().value = (progressBarValue / 24);
			unspentDistance_text.GetComponent<Text> ().text = distanceMeter.ToString();
			textTotalDistance.GetComponent<Text> ().text = totalDistance.ToString();

			//Save everytime when distance touch whole value
			Save();
		}
	
	}


	//save all infos
	void Save()
	{
		// Writes every counter except the progress bar, which is saved separately.
		PlayerPrefs.SetInt ("DistanceMeter", distanceMeter);
		PlayerPrefs.SetInt ("TotalDistance", totalDistance);
		PlayerPrefs.SetInt ("HasRunningshoe", hasRunningshoe );
		PlayerPrefs.SetInt ("HasSkate", hasSkate);
		PlayerPrefs.SetInt ("HasBicycle", hasBycycle);
		PlayerPrefs.SetInt ("TotalBike", totalBike);
		PlayerPrefs.SetInt ("TotalCar", totalCar);
		PlayerPrefs.SetInt ("TotalSpeedboat", totalSpeedboat);
		PlayerPrefs.SetInt ("TotalPlane", totalPlane);
		PlayerPrefs.SetInt ("IsUnLockedBike", isUnLockedBike);
		PlayerPrefs.SetInt ("IsUnLockedCar", isUnLockedCar);
		PlayerPrefs.SetInt ("IsUnLockedSpeedboat", isUnLockedSpeedboat);
		PlayerPrefs.SetInt ("IsUnLockedPlane", isUnLockedPlane);
			
	}


	/// <summary>
	/// Also called right after a payout so the stored bar is 0 and not 23.
	/// </summary>
	void SaveProgressBarValue()
	{
		PlayerPrefs.SetFloat ("ProgressBarValue", progressBarValue);
	}


	//load all infos
	void Load()
	{
		// GetInt and GetFloat return 0 for a missing key, so a first run starts with every counter
		// at zero.
		distanceMeter = PlayerPrefs.GetInt ("DistanceMeter");
		progressBarValue = PlayerPrefs.GetFloat ("ProgressBarValue");
		totalDistance = PlayerPrefs.GetInt("TotalDistance");
		hasRunningshoe = PlayerPrefs.GetInt("HasRunningshoe");
		hasSkate = PlayerPrefs.GetInt("HasSkate");
		hasBycycle = PlayerPrefs.GetInt("HasBicycle");
		totalBike = PlayerPrefs.GetInt("TotalBike");
		totalCar = PlayerPrefs.GetInt("TotalCar");
		totalSpeedboat = PlayerPrefs.GetInt("TotalSpeedboat");
		totalPlane = PlayerPrefs.GetInt("TotalPlane");
		isUnLockedBike = PlayerPrefs.GetInt("IsUnLockedBike");
		isUnLockedCar = PlayerPrefs.GetInt("IsUnLockedCar");
		isUnLockedSpeedboat = PlayerPrefs.GetInt("IsUnLockedSpeedboat");
		isUnLockedPlane = PlayerPrefs.GetInt("IsUnLockedPlane");

	}


	//Get Click Point by enum clickType
	int GetClickPointByType()
	{
		// Maps the current vehicle to distance per full bar, with 100 for any value outside the
		// enum.
		switch (enumClick) 
		{
		case clickType.Run: 
				
				returnvalue = 100;
			break; 
		case clickType.RunningShoe: 

				returnvalue = 300;
			break; 
		case clickType.SkateBoard: 

				returnvalue = 700;
			break; 
		case clickType.Bicycle:

				returnvalue = 1000;
			break; 
		case clickType.Bike: 

				returnvalue = 1500;
			break; 
		case clickType.Car: 

				returnvalue = 2400;
			break;
		case clickType.Speedboat: 

				returnvalue = 6300;
			break; 
		case clickType.Plane: 

				returnvalue = 14000;
			break;

		default: 

				returnvalue = 100;
			break;
		}
		return returnvalue;


	}


	/// <summary>
	/// The first branch whose condition holds decides the buttons, and the thresholds match the
	/// purchase prices. For example, with 3000 lifetime, 3000 unspent and no shoe, only Run and
	/// RunningShoe are enabled. If no branch matches, the buttons keep their previous state.
	/// </summary>
	void CheckMeterAndEnable()
	{
		// Until 2480 lifetime distance, only Run is enabled.
		if (totalDistance < 2480) 
		{
			ControlTypeButtons (true, false, false, false, false, false, false, false);
		}
		else if (distanceMeter < 7440 && hasRunningshoe == 0) 
		{
			ControlTypeButtons (true, true, false, false, false, false, false, false);
		} 
		else if (distanceMeter < 17360 && hasSkate == 0) 
		{
			ControlTypeButtons (true, true, true, false, false, false, false, false);
		} 
		else if (distanceMeter < 37200 && hasBycycle == 0) 
		{
			ControlTypeButtons (true, true, true, true, false, false, false, false);
		} 
		else if (distanceMeter < 37200 && totalBike == 0) 
		{
			ControlTypeButtons (true, true, true, true, false, false, false, false);
		} 
		else if (37200 <= distanceMeter && totalBike == 0) 
		{
			ControlTypeButtons (true, true, true, true, true, false, false, false);
		} 

		else if (isUnLockedBike == 1 && isUnLockedCar == 0) 
		{
			ControlTypeButtons (true, true, true, true, true, true, false, false);
		} 
		else if (isUnLockedCar == 1 && isUnLockedSpeedboat == 0) 
		{
			ControlTypeButtons (true, true, true, true, true, true, true, false);
		} 
		else if (isUnLockedSpeedboat == 1 && totalPlane == 0) 
		{
			// Once a speedboat has been unlocked and no plane is owned, all eight buttons are
			// enabled.
			ControlTypeButtons (true, true, true, true, true, true, true, true);
		} 

		else if (isUnLockedPlane == 1) 
		{
			ControlTypeButtons (true, true, true, true, true, true, true, true);
		} 






	}


	/// <summary>
	/// Arguments follow the enum order, from Run to Plane. Each one sets whether that button
	/// accepts clicks.
	/// </summary>
	void ControlTypeButtons(bool run, bool runningshoe, bool skateboard, bool bicycle, bool bike, bool car, bool speedboat, bool plane)
	{
		// Sets Button.interactable for each button, which leaves the objects visible but stops
		// clicks when false.
		buttonRun.GetComponent<Button>().interactable = run;
		buttonRunningshoe.GetComponent<Button>().interactable = runningshoe;
		buttonSkateboard.GetComponent<Button>().interactable = skateboard;
		buttonBicycle.GetComponent<Button>().interactable = bicycle;
		buttonBike.GetComponent<Button>().interactable = bike;
		buttonCar.GetComponent<Button>().interactable = car;
		buttonSpeedboat.GetComponent<Button>().interactable = speedboat;
		buttonPlane.GetComponent<Button>().interactable = plane;


	}





	//Change click enum
	public void ChangeClickType(int changeTypeByNumber)
	{
		//Run
		if (changeTypeByNumber == 1) 
		{
			// The numbers follow the enum order, and any number outside 1 to 8 falls back to Run.
			enumClick = clickType.Run;
			textByVehicle.GetComponent<Text> ().text = "Walking...";
		}




		//Running Shoe 
		else if (changeTypeByNumber == 2) 
		{
				ClickTypeRunningshoe2 ();

		}
		//Skate board
		else if (changeTypeByNumber == 3) 
		{
				ClickTypeSkate3 ();
		}
		//bycycle
		else if (changeTypeByNumber == 4) 
		{
				ClickTypeBicycle4 ();
		}
		//Bike
		else if (changeTypeByNumber == 5) 
		{
				ClickTypeBike5 ();
		}
			
		//Car
		else if (changeTypeByNumber == 6) 
		{
				ClickTypeCar6 ();
		}		
			//speedboat
		else if (changeTypeByNumber == 7) 
		{
				ClickTypeSpeedboat7 ();
		}
		//plane
		else if (changeTypeByNumber == 8) 
		{
				ClickTypePlane8 ();
			
		}






		//default
		else 
		{
			enumClick = clickType.Run;
			textByVehicle.GetComponent<Text> ().text = "Walking...";
		}
	}

	/// <summary>
	/// If the shoe is owned, this only switches to it. Otherwise it buys the shoe when the meter is
	/// strictly above 2480, for example 3000 leaves 520.
	/// </summary>
	void ClickTypeRunningshoe2()
	{
		//if have running shoe
		if (hasRunningshoe == 1) 
		{
				enumClick = clickType.RunningShoe;
				textByVehicle.GetComponent<Text> ().text = "Running...";
		}
		//if don`t have
		else if (distanceMeter > 2480) 
		{
			//buy running shoe
			distanceMeter -= 2480;
			unspentDistance_text.GetComponent<Text>().text = distanceMeter.ToString();
			hasRunningshoe = 1;
			// The ownership flag and the reduced meter are saved at once.
			PlayerPrefs.SetInt("HasRunningshoe", hasRunningshoe); 
			PlayerPrefs.SetInt("DistanceMeter", distanceMeter);

			//change click
				enumClick = clickType.RunningShoe;
				textByVehicle.GetComponent<Text> ().text = "Running...";
		}
		else 
		{
				// The message shows the shortfall, for example a meter of 1000 gives 1480.
				PrintInfo ("You need " + (2480 - distanceMeter) + " more resources. Travel more..");
		}
	}

	/// <summary>
	/// Same pattern as the running shoe, with a price of 7440.
	/// </summary>
	void ClickTypeSkate3()
	{
		//if have skateboard
		if (hasSkate == 1) 
		{
			enumClick = clickType.SkateBoard;
			textByVehicle.GetComponent<Text> ().text = "Skating...";
		}
		//if don`t have
		else if (distanceMeter > 7440) 
		{
			//buy skateboard
			distanceMeter -= 7440;
			unspentDistance_text.GetComponent<Text>().text = distanceMeter.ToString();
			hasSkate = 1;
			PlayerPrefs.SetInt("HasSkate", 1); 
			PlayerPrefs.SetInt("DistanceMeter", distanceMeter);

			//change click
			enumClick = clickType.SkateBoard;
			textByVehicle.GetComponent<Text> ().text = "Skating...";
		}
		else 
		{
				PrintInfo ("You need " + (7440 - distanceMeter) + " more resources. Travel more..");
		}
	}

	/// <summary>
	/// Same pattern again, with a price of 17360.
	/// </summary>
	void ClickTypeBicycle4()
	{
		//if have bicycle
		if (hasBycycle == 1) 
		{
			enumClick = clickType.Bicycle;
			textByVehicle.GetComponent<Text> ().text = "Bicycle...";
		}
		//if don`t have
		else if (distanceMeter > 17360) 
		{
			//buy bicycle
			distanceMeter -= 17360;

			unspentDistance_text.GetComponent<Text>().text = distanceMeter.ToString();
			hasBycycle = 1;
			PlayerPrefs.SetInt("HasBicycle", 1); 
			PlayerPrefs.SetInt("DistanceMeter", distanceMeter);

			//change click
			enumClick = clickType.Bicycle;
			textByVehicle.GetComponent<Text> ().text = "Bicycle...";
		}
		else 
		{
				PrintInfo ("You need " + (17360 - distanceMeter) + " more resources. Travel more..");
		}
	}

	/// <summary>
	/// Bikes can be bought many times. Choosing Bike while already riding one skips the switch
	/// branch and tries to buy another; with 40000 on the meter, that leaves 2800 and 2 bikes.
	/// </summary>
	void ClickTypeBike5()
	{
		if (totalBike > 0 && enumClick != clickType.Bike) 
		{
			//Click with Bike
			enumClick = clickType.Bike;
			textByVehicle.GetComponent<Text> ().text = "Riding Bike...";
		}
		//buy bike
		else if (distanceMeter > 37200) 
		{
			isUnLockedBike = 1;
			distanceMeter -= 37200;
			totalBike += 1;
			unspentDistance_text.GetComponent<Text>().text = distanceMeter.ToString();

			//Click with Bike
			enumClick = clickType.Bike;
			textByVehicle.GetComponent<Text> ().text = "Riding Bike...";

			PrintElements ();
			// Save persists the new bike count, unlock flag and meter together.
			Save ();

		}
		else 
		{
				PrintInfo ("You need " + (37200 - distanceMeter) + " more resources. Travel more..");
		}
	}

	/// <summary>
	/// A car costs bikes, not distance, and switching to an owned car happens only when Car is not
	/// already selected.
	/// </summary>
	void ClickTypeCar6()
	{
		//if car already bought
		if ((totalCar > 0 && enumClick != clickType.Car) ) 
		{
			enumClick = clickType.Car;
			textByVehicle.GetComponent<Text> ().text = "Driving Car...";
		}
		//if car is not bought 
		else if (totalCar >= 0 ) 
		{
			//if bike bought
			if (totalBike > requiredBike) 
			{
				isUnLockedCar = 1;
				// For example, 12 bikes leave 2 after trading 10 for one car.
				totalBike -= requiredBike;
				totalCar += 1;

				//click type set
				enumClick = clickType.Car;
				textByVehicle.GetComponent<Text> ().text = "Driving Car...";

				PrintElements ();
				Save ();

			}
			//if bike !bought
			else 
			{
				// With 4 bikes, the message asks for 10 + 1 - 4 = 7 more.
				PrintInfo ("You need " + (requiredBike + 1 - totalBike) + " more bike to buy a car...");
			}


		}
	}

	/// <summary>
	/// Mirrors the car trade one step up: cars are traded in for a speedboat.
	/// </summary>
	void ClickTypeSpeedboat7()
	{

		//if is already speedboat
		if (totalSpeedboat > 0 && enumClick != clickType.Speedboat) 
		{
			enumClick = clickType.Speedboat;
			textByVehicle.GetComponent<Text>().text = "Speed Boat";
		}
		else if (totalSpeedboat >= 0) 
		{
			//if car bought
			if (totalCar > requiredCar) 
			{
				isUnLockedSpeedboat = 1;
				totalCar -= requiredCar;
				totalSpeedboat += 1;

				//click type set
				enumClick = clickType.Speedboat;
				textByVehicle.GetComponent<Text>().text = "Speed Boat";

				PrintElements ();
				Save ();

			}
			//if car !bought
			else 
			{
				PrintInfo ("You need " + (requiredCar + 1 - totalCar) + " more car to buy a speed boat...");
			}


		}
	}


	/// <summary>
	/// Unlike Bike, Car and Speedboat, owning a plane always just switches to it, so this path
	/// never buys a second plane.
	/// </summary>
	void ClickTypePlane8()
	{

		//if is already plane
		if (totalPlane >0) 
		{
			enumClick = clickType.Plane;
			textByVehicle.GetComponent<Text>().text = "By Plane";
		}
		else if (totalPlane >= 0) 
		{
			//if cars and speedboats bought
			if (totalCar > requiredCarNSpeedboat && totalSpeedboat > requiredCarNSpeedboat) 
			{
				isUnLockedPlane = 1;
				totalCar -= requiredCarNSpeedboat;
				totalSpeedboat -= requiredCarNSpeedboat;
				totalPlane += 1;

				//click type set
				enumClick = clickType.Plane;
				textByVehicle.GetComponent<Text>().text = "By Plane";

				PrintElements ();
				Save ();

			}
			//if cars and speedboats !bought
			else 
			{
				PrintInfo ("You need " + (requiredCarNSpeedboat + 1 - totalCar) + " car and "
					+ (requiredCarNSpeedboat + 1 - totalSpeedboat) + " speedboat to buy a plane...");
			}


		}
	}


	/// <summary>
	/// Cancelling the pending hide first gives each new message its full 3 seconds on screen.
	/// </summary>
	void PrintInfo(string str)
	{
		CancelInvoke ("RemoveTextInfo");
		text_info.SetActive (true);
		text_info.GetComponent<Text> ().text = str;
		Invoke ("RemoveTextInfo", 3);

	}
	/// <summary>
	/// Called by name through Invoke from PrintInfo.
	/// </summary>
	void RemoveTextInfo()
	{
		text_info.SetActive (false);
	}









}
