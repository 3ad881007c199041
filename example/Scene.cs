// The host's part of Unity: the game's scene, built in code (no scene file), wired as Unity's
// Inspector did, and pressed as Unity's event system would. The tests load the same scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>The city buttons, by the city numbers of CityManager's Cities enum.</summary>
	public static readonly Dictionary<int, GameObject> Cities = new Dictionary<int, GameObject>();

	/// <summary>Makes every object the scripts look up, then runs Awake and Start.</summary>
	public static void Load()
	{
		Cities.Clear();
		GameObject manager = new GameObject("GameManager");
		// ClickMechanism first: Unity's Script Execution Order runs its Start before CityManager's.
		ClickMechanism click = manager.AddComponent<ClickMechanism>();
		CityManager city = manager.AddComponent<CityManager>();

		GameObject canvasClick = new GameObject("CanvasClick");
		AddButton("Click", click.ButtonClick, canvasClick);
		new GameObject("ProgressBar", canvasClick, "SliderProgressBar").AddComponent<Slider>();
		new GameObject("AutoClick_toggle").AddComponent<Toggle>();
		foreach (string name in new[] { "Distance", "TextTotalDistance", "TextByVehicle", "TextRunningshoe", "TextSkateboard",
			"TextBycycle", "TextBike", "TextCar", "TextSpeedboat", "TextPlane", "TextInfo", "TextCity" })
		{
			new GameObject(name).AddComponent<Text>();
		}
		string[] vehicles = { "ButtonRun", "ButtonRunningshoe", "ButtonSkateboard", "ButtonBycycle", "ButtonBike", "ButtonCar", "ButtonSpeedboat", "ButtonPlane" };
		for (int i = 0; i < vehicles.Length; i++)
		{
			int type = i + 1;
			AddButton(vehicles[i], () => click.ChangeClickType(type));
		}
		AddButton("ButtonSelectCity", city.SelectCityMenu);
		AddButton("ButtonSelectDomestic", city.SelectDomesticCity);
		AddButton("ButtonSelectForeign", city.SelectEuropeanCity);
		AddButton("ButtonBack", city.SelectCityBackToMainScreen);

		GameObject turkey = new GameObject("CanvasTurkeyCities");
		GameObject europe = new GameObject("CanvasEuropeCities");
		foreach (object value in Enum.GetValues(typeof(CityManager).GetNestedType("Cities", BindingFlags.NonPublic)))
		{
			int number = (int)value;
			Cities[number] = AddButton(value.ToString(), () => city.OnClickButtonCity(number), number <= 81 ? turkey : europe);
		}
		// Three blank placeholder photos per city, hidden until the slideshow shows them.
		foreach (FieldInfo field in typeof(CityManager).GetFields().Where(f => f.Name.EndsWith("Fotos")))
		{
			GameObject[] photos = new GameObject[3];
			for (int i = 0; i < photos.Length; i++)
			{
				photos[i] = new GameObject(field.Name.Replace("Fotos", " photo ") + (i + 1));
				photos[i].SetActive(false);
			}
			field.SetValue(city, photos);
		}
		Engine.Begin();
	}

	static GameObject AddButton(string name, Action onClick, GameObject parent = null)
	{
		GameObject button = new GameObject(name, parent);
		button.AddComponent<Button>().onClick = onClick;
		return button;
	}

	/// <summary>Presses a button or flips a toggle, only when it is on screen and pressable.</summary>
	public static bool Press(GameObject target)
	{
		if (target == null || !target.activeInHierarchy)
		{
			return false;
		}
		Toggle toggle = target.GetComponent<Toggle>();
		if (toggle != null)
		{
			toggle.isOn = !toggle.isOn;
			return true;
		}
		Button button = target.GetComponent<Button>();
		if (button == null || !button.interactable)
		{
			return false;
		}
		button.onClick();
		return true;
	}

	public static bool Press(string name)
	{
		return Press(GameObject.Find(name));
	}

	public static bool PressCity(int number)
	{
		return Press(Cities.GetValueOrDefault(number));
	}

	/// <summary>Every object on screen with what it shows; the cities of a shown canvas on one line.</summary>
	public static string Screen()
	{
		List<string> lines = new List<string>();
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && !Cities.ContainsValue(o)))
		{
			Text text = o.GetComponent<Text>();
			Slider slider = o.GetComponent<Slider>();
			Toggle toggle = o.GetComponent<Toggle>();
			Button button = o.GetComponent<Button>();
			if (text != null)
			{
				lines.Add(o.name + ": " + text.text);
			}
			else if (slider != null)
			{
				lines.Add(o.name + ": " + slider.value.ToString("0.###"));
			}
			else if (toggle != null)
			{
				lines.Add(o.name + ": " + (toggle.isOn ? "on" : "off"));
			}
			else if (button != null)
			{
				lines.Add("[" + o.name + "]" + (button.interactable ? "" : " (not pressable)"));
			}
			else if (o.GetComponent<Component>() == null)
			{
				lines.Add(o.name);
			}
		}
		string[] cities = Cities.Where(c => c.Value.activeInHierarchy).Select(c => "city " + c.Key + " " + c.Value.name).ToArray();
		if (cities.Length > 0)
		{
			lines.Add("Cities: " + string.Join(", ", cities));
		}
		return string.Join(Environment.NewLine, lines);
	}
}
