/*
 * Tracks which city the player is in and which cities are unlocked, lets the player pick a Turkish
 * or European city through menu canvases, and cycles photos of the current city on a timer. Start
 * caches scene objects, restores or creates the saved state in PlayerPrefs, and starts the
 * repeating CallFotomanager slideshow. A city button calls OnClickButtonCity, which checks the
 * vehicle type and the unlock flag, charges ClickMechanism.distanceMeter for a locked city, moves
 * the player through AssignCityEnumByInt and restarts the slideshow. The location is held in both
 * whereabout and whereaboutNumber, and it is saved under the WhereaboutNumber key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CityManager : MonoBehaviour {
    /// <summary>
    /// The values are city numbers, not single bits: they index isOpenedCity, arrive from city
    /// buttons and match the case labels in CityProperty.GetCityResources. OnClickButtonCity treats
    /// numbers up to 81 as Turkish cities and numbers above that as European.
    /// </summary>
    [Flags]
    enum Cities {
        // Turkey
        Adana = 1, Ankara = 6, Antalya = 7, Aydin = 9,
        Balikesir = 10, Bursa = 16, Denizli = 20, Diyarbakir = 21,
        Erzurum = 24, Eskişehir = 26, Antep = 27, Hatay = 31,
        Mersin = 33, Istanbul = 34, Izmir = 35, Kayseri = 38,
        Kocaeli = 41, Konya = 42, Manisa = 45, Malatya = 44,
        Maras = 46, Mardin = 47, Mugla = 48, Ordu = 52,
        Sakarya = 54, Samsun = 55, Tekirdag = 59, Trabzon = 61,
        Urfa = 63, Van = 65,
        // Europe countries
        Bukres = 82, Londra = 83, Dublin = 84, Oslo = 85,
        Stokholm = 86, Zagreb = 87, Atina = 88, Roma = 89,
        Lizbon = 90, Madrid = 91, Paris = 92, Berlin = 93,
        Amsterdam = 94,
    }
    /// <summary>
    /// Photo objects for each city, assigned in the Inspector. CallFotomanager picks one array by
    /// whereabout, and FotoManager shows one element of it at a time, so every array that gets
    /// picked needs at least one element.
    /// </summary>
    public GameObject[] adanaFotos, ankaraFotos, antalyaFotos,
    aydinFotos, balikesirFotos, bursaFotos,
    denizliFotos, diyarbakirFotos, erzurumFotos,
    eskisehirFotos, antepFotos, hatayFotos,
    mersinFotos, istanbulFotos, izmirFotos,
    kayseriFotos, kocaeliFotos, konyaFotos,
    manisaFotos, malatyaFotos, marasFotos,
    mardinFotos, muglaFotos, orduFotos,
    sakaryaFotos, samsunFotos, tekirdagFotos,
    trabzonFotos, urfaFotos, vanFotos;

    public GameObject[] bukresFotos, londraFotos, dublinFotos, osloFotos,
    stokholmFotos, zagrebFotos, atinaFotos, romaFotos,
    lizbonFotos, madridFotos, parisFotos, berlinFotos,
    amsterdamFotos;


    /// <summary>
    /// The photo FotoManager showed last. It is hidden when the city changes, so the previous
    /// city's photo does not stay on screen under the new one.
    /// </summary>
    private GameObject LastPhotoToCloseByChangeCity;


    private GameObject text_info, buttonSelectCity;
    private GameObject buttonSelectCityDomestic, buttonSelectCityForeign;
    private GameObject canvasTurkeyCities, canvasEuropeanCities, canvasClick;
    private GameObject buttonBack, textCity;

    /// <summary>
    /// Index of the next photo FotoManager will show in the current city's array. It goes back to 0
    /// on a city change and after the last photo.
    /// </summary>
    private int counter = 0;
    private int isFirstOpen;
    /// <summary>
    /// Unlock flag per city number, 1 for unlocked and 0 for locked. The 95 slots cover numbers 0
    /// to 94, and 94 (Amsterdam) is the highest city number.
    /// </summary>
    private int[] isOpenedCity = new int[95];
    /// <summary>
    /// The default 6 is Ankara, the only city unlocked on first launch.
    /// </summary>
    private int whereaboutNumber = 6;

    private Cities whereabout = Cities.Ankara;
    /// <summary>
    /// The city whose photos are currently cycling. FotoManager compares it with whereabout to
    /// detect a change. Both start as Ankara, so the first slideshow step for Ankara does not reset
    /// anything.
    /// </summary>
    private Cities fotoCity = Cities.Ankara;

    void Awake() {
        // GameObject.Find only returns active objects, so the info text is cached before Start
        // hides it. PrintInfo later shows it again through this reference. The objects in Start
        // are likewise found before SetActive(false) is called on them.
        text_info = GameObject.Find("TextInfo");
    }
    void Start() {
        textCity = GameObject.Find("TextCity");
        buttonBack = GameObject.Find("ButtonBack");
        buttonBack.SetActive(false);

        canvasClick = GameObject.Find("CanvasClick");

        canvasTurkeyCities = GameObject.Find("CanvasTurkeyCities");
        canvasTurkeyCities.SetActive(false);

        canvasEuropeanCities = GameObject.Find("CanvasEuropeCities");
        canvasEuropeanCities.SetActive(false);

        text_info.SetActive(false);
        buttonSelectCity = GameObject.Find("ButtonSelectCity");
        buttonSelectCity.SetActive(true);

        buttonSelectCityDomestic = GameObject.Find("ButtonSelectDomestic");
        buttonSelectCityForeign = GameObject.Find("ButtonSelectForeign");
        buttonSelectCityDomestic.SetActive(false);
        buttonSelectCityForeign.SetActive(false);

        // PlayerPrefs.GetInt returns 0 for a key that was never saved, and that 0 marks a first
        // launch.
        isFirstOpen = PlayerPrefs.GetInt("IsFirstOpen");


        if (isFirstOpen == 0 || isFirstOpen < 1) {
            Debug.Log("This is first open game");
            isFirstOpen = 1;
            whereaboutNumber = 6;
            PlayerPrefs.SetInt("IsFirstOpen", 1);
            // On first launch only Ankara is unlocked and the flags are stored. Later launches
            // load them back and restore the saved location.
            InitializeOpenCityArray();
        } else {
            LoadOpenCityArray();
            whereaboutNumber = PlayerPrefs.GetInt("WhereaboutNumber");
        }

        AssignCityEnumByInt(whereaboutNumber);

        // The first photo appears at once, then the slideshow advances every 6 seconds.
        InvokeRepeating("CallFotomanager", 0.0f, 6.0f);
    }

    /// <summary>
    /// A Turkish city (number 81 or below) needs a Car, Speedboat or Plane, and a European city
    /// needs a Speedboat or Plane. An unlocked city is simply selected. A locked one costs
    /// GetCityResources / 100, taken from distanceMeter, and the balance must be strictly greater
    /// than the cost. For example, Istanbul costs 5313000 / 100 = 53130, so a balance of 53130 is
    /// refused and 53131 leaves 1.
    /// </summary>
    public void OnClickButtonCity(int cityNumber) {



        if (cityNumber <= 81) // Turkey's City
        {
            if (ClickMechanism.enumClick == ClickMechanism.clickType.Car ||
                ClickMechanism.enumClick == ClickMechanism.clickType.Speedboat ||
                ClickMechanism.enumClick == ClickMechanism.clickType.Plane) {
                if (isOpenedCity[cityNumber] == 1) {
                    Debug.Log("city degisti");
                    AssignCityEnumByInt(cityNumber);
                    SelectCityBackToMainScreen();
                    whereabout = (Cities)cityNumber;
                } else if (isOpenedCity[cityNumber] == 0) {
                    if (ClickMechanism.distanceMeter > CityProperty.GetCityResources(cityNumber) / 100) {
                        ClickMechanism.distanceMeter -= (CityProperty.GetCityResources(cityNumber) / 100);
                        // Unlocking also moves the player there and saves the location.
                        SetOpenCityArray((Cities)cityNumber, true);
                        AssignCityEnumByInt(cityNumber);
                        // The new balance is saved and displayed right after the charge. The
                        // unlock flag was already saved by SetOpenCityArray and the location by
                        // AssignCityEnumByInt.
                        PlayerPrefs.SetInt("DistanceMeter", ClickMechanism.distanceMeter);
                        ClickMechanism.unspentDistance_text.GetComponent<Text>().text = ClickMechanism.distanceMeter.ToString();
                        PrintInfo(whereabout.ToString() + " has been unlocked!");
                        SelectCityBackToMainScreen();
                    } else {
                        // The shortfall shown is the cost minus the current balance.
                        PrintInfo("You need " + (CityProperty.GetCityResources(cityNumber) / 100 - ClickMechanism.distanceMeter) + " more resources");
                        Debug.Log("satın alınmamış");
                    }
                }
                Debug.Log("Number:" + cityNumber + " " + isOpenedCity[cityNumber]);
            } else {
                PrintInfo("You need a car or bigger vehicle...");
            }
        } else {
            if (ClickMechanism.enumClick == ClickMechanism.clickType.Speedboat ||
              ClickMechanism.enumClick == ClickMechanism.clickType.Plane) {
                if (isOpenedCity[cityNumber] == 1) {
                    Debug.Log("city degisti");
                    AssignCityEnumByInt(cityNumber);
                    SelectCityBackToMainScreen();
                    whereabout = (Cities)cityNumber;
                } else if (isOpenedCity[cityNumber] == 0) {
                    // European prices come from GetCityResources as well. For example, Paris
                    // costs 547030000 / 100 = 5470300.
                    if (ClickMechanism.distanceMeter > CityProperty.GetCityResources(cityNumber)/100) {
                        ClickMechanism.distanceMeter -= (CityProperty.GetCityResources(cityNumber)/100);
                        SetOpenCityArray((Cities)cityNumber, true);
                        AssignCityEnumByInt(cityNumber);
                        PlayerPrefs.SetInt("DistanceMeter", ClickMechanism.distanceMeter);
                        ClickMechanism.unspentDistance_text.GetComponent<Text>().text = ClickMechanism.distanceMeter.ToString();
                        PrintInfo(whereabout.ToString() + " has been unlocked!");
                        SelectCityBackToMainScreen();
                    } else {
                        PrintInfo("You need " + (CityProperty.GetCityResources(cityNumber)/100 - ClickMechanism.distanceMeter) + " more resources");
                        Debug.Log("satın alınmamış");
                    }
                }
                Debug.Log("Number:" + cityNumber + " " + isOpenedCity[cityNumber]);
            } else {
                PrintInfo("You need a speedboat or bigger vehicle...");
            }
        }



        // This runs after every click, whether or not the city changed. The slideshow restarts 0.5
        // seconds later and then repeats every 7 seconds instead of 6, so a newly selected city's
        // first photo shows up quickly.
        CancelInvoke("CallFotomanager");
        InvokeRepeating("CallFotomanager", 0.5f, 7.0f);
    }

    /// <summary>
    /// Opens the city picker by hiding the vehicle buttons and the click canvas and showing the
    /// domestic and foreign choices plus Back. SelectCityBackToMainScreen turns each of these back
    /// and also closes both city canvases.
    /// </summary>
    public void SelectCityMenu() {
        ClickMechanism.buttonRun.SetActive(false);
        ClickMechanism.buttonRunningshoe.SetActive(false);
        ClickMechanism.buttonSkateboard.SetActive(false);
        ClickMechanism.buttonBicycle.SetActive(false);
        ClickMechanism.buttonBike.SetActive(false);
        ClickMechanism.buttonCar.SetActive(false);
        ClickMechanism.buttonSpeedboat.SetActive(false);
        ClickMechanism.buttonPlane.SetActive(false);

        canvasClick.SetActive(false);

        buttonSelectCity.SetActive(false);
        buttonSelectCityDomestic.SetActive(true);
        buttonSelectCityForeign.SetActive(true);
        buttonBack.SetActive(true);
    }
    public void SelectCityBackToMainScreen() {
        ClickMechanism.buttonRun.SetActive(true);
        ClickMechanism.buttonRunningshoe.SetActive(true);
        ClickMechanism.buttonSkateboard.SetActive(true);
        ClickMechanism.buttonBicycle.SetActive(true);
        ClickMechanism.buttonBike.SetActive(true);
        ClickMechanism.buttonCar.SetActive(true);
        ClickMechanism.buttonSpeedboat.SetActive(true);
        ClickMechanism.buttonPlane.SetActive(true);

        canvasClick.SetActive(true);

        canvasTurkeyCities.SetActive(false);
        canvasEuropeanCities.SetActive(false);

        buttonSelectCityDomestic.SetActive(false);
        buttonSelectCityForeign.SetActive(false);
        buttonSelectCity.SetActive(true);
        buttonBack.SetActive(false);
    }
    /// <summary>
    /// The second step after SelectCityMenu: the two region buttons are replaced by the Turkish
    /// city canvas. SelectEuropeanCity does the same with the European canvas.
    /// </summary>
    public void SelectDomesticCity() {
        buttonSelectCityDomestic.SetActive(false);
        buttonSelectCityForeign.SetActive(false);

        ClickMechanism.click_button.SetActive(false);

        canvasTurkeyCities.SetActive(true);
    }
    public void SelectEuropeanCity() {
        buttonSelectCityDomestic.SetActive(false);
        buttonSelectCityForeign.SetActive(false);

        ClickMechanism.click_button.SetActive(false);

        canvasEuropeanCities.SetActive(true);
    }


    /// <summary>
    /// Replaces the in-memory flags with the saved array. Start calls it only when an earlier
    /// launch has already stored one.
    /// </summary>
    void LoadOpenCityArray() {

        isOpenedCity = PlayerPrefsX.GetIntArray("IsOpenedCity");

    }
    void InitializeOpenCityArray() {
        isOpenedCity[6] = 1;
        PlayerPrefsX.SetIntArray("IsOpenedCity", isOpenedCity);

    }
    /// <summary>
    /// Writes one flag and then saves the whole array, so after each change the stored copy matches
    /// the array in memory.
    /// </summary>
    void SetOpenCityArray(Cities city, bool isOpened) {
        if (isOpened) {
            isOpenedCity[(int)city] = 1;
            PlayerPrefsX.SetIntArray("IsOpenedCity", isOpenedCity);
        } else {
            isOpenedCity[(int)city] = 0;
            PlayerPrefsX.SetIntArray("IsOpenedCity", isOpenedCity);
        }
    }
    /// <summary>
    /// Checks the balance saved in PlayerPrefs, not the in-memory one, against Adana's cost of
    /// 14125000 / 100 = 141250, then deducts that cost from ClickMechanism.distanceMeter and saves
    /// it.
    /// </summary>
    void UnlockCityByResource() {
        if (PlayerPrefs.GetInt("DistanceMeter") > CityProperty.Adana / 100) {
            ClickMechanism.distanceMeter -= CityProperty.Adana / 100;
            PlayerPrefs.SetInt("DistanceMeter", ClickMechanism.distanceMeter);
        } else {
            PrintInfo("You need " + (CityProperty.Adana / 100 - ClickMechanism.distanceMeter) + "more resources");
        }
    }

    /// <summary>
    /// Sets the location and saves it, for Turkish and European cities alike.
    /// </summary>
    void AssignCityEnumByInt(int cityNumber) {
        // Any int is accepted. A number that is not in Cities still becomes whereabout, and
        // CallFotomanager then falls to its default case and leaves the photos unchanged.
        this.whereaboutNumber = cityNumber;
        this.whereabout = (Cities)cityNumber;
        SaveWhereAboutNumber();
    }

    private void OnClickButtonSelectCity(int cityNumber) {
        AssignCityEnumByInt(cityNumber);
    }


    void SaveWhereAboutNumber() {
        // The assignment inside the call sets whereaboutNumber from whereabout before saving.
        // After AssignCityEnumByInt both already hold the same number.
        PlayerPrefs.SetInt("WhereaboutNumber", this.whereaboutNumber = (int)this.whereabout);
    }

    /// <summary>
    /// Each call moves the current city's slideshow one step: it shows fotos[counter], hides the
    /// previous photo and advances counter, wrapping to 0 after the last. With 3 photos, successive
    /// calls show 0 (hiding 2), then 1 (hiding 0), then 2 (hiding 1), then 0 again.
    /// </summary>
    void FotoManager(GameObject[] fotos) {
        if (this.whereabout != this.fotoCity) {
            this.fotoCity = this.whereabout;
            counter = 0;
            // This is null on the first city change if no photo has been shown yet.
            if (LastPhotoToCloseByChangeCity != null) {
                LastPhotoToCloseByChangeCity.SetActive(false);
            }
        }
        // An empty array fails below. A single photo takes the else branch and stays shown.
        if (counter < fotos.Length - 1) {
            if (counter > 0) {
                LastPhotoToCloseByChangeCity = fotos[counter];
                fotos[counter].SetActive(true);
                fotos[counter - 1].SetActive(false);
                counter += 1;
            } else {
                LastPhotoToCloseByChangeCity = fotos[counter];
                fotos[counter].SetActive(true);
                // When counter is 0, the previous photo is the last element, which was shown at
                // the end of the prior cycle.
                fotos[fotos.Length - 1].SetActive(false);
                counter += 1;
            }
        } else {
            LastPhotoToCloseByChangeCity = fotos[counter];
            fotos[counter].SetActive(true);
            // With a one-photo array counter is 0 here and there is no earlier element to hide.
            if (counter > 0) {
                fotos[counter - 1].SetActive(false);
            }
            counter = 0;
        }
    }
    /// <summary>
    /// Invoked on a timer. It updates the city label and passes the matching photo array to
    /// FotoManager.
    /// </summary>
    void CallFotomanager() {
        textCity.GetComponent<Text>().text = whereabout.ToString() + "...";
        switch (this.whereabout) {
            case Cities.Adana: FotoManager(adanaFotos); break;
            case Cities.Ankara: FotoManager(ankaraFotos); break;
            case Cities.Antalya: FotoManager(antalyaFotos); break;
            case Cities.Aydin: FotoManager(aydinFotos); break;
            case Cities.Balikesir: FotoManager(balikesirFotos); break;
            case Cities.Bursa: FotoManager(bursaFotos); break;
            case Cities.Denizli: FotoManager(denizliFotos); break;
            case Cities.Diyarbakir: FotoManager(diyarbakirFotos); break;
            case Cities.Erzurum: FotoManager(erzurumFotos); break;
            case Cities.Eskişehir: FotoManager(eskisehirFotos); break;
            case Cities.Antep: FotoManager(antepFotos); break;
            case Cities.Hatay: FotoManager(hatayFotos); break;
            case Cities.Mersin: FotoManager(mersinFotos); break;
            case Cities.Istanbul: FotoManager(istanbulFotos); break;
            case Cities.Izmir: FotoManager(izmirFotos); break;
            case Cities.Kayseri: FotoManager(kayseriFotos); break;
            case Cities.Kocaeli: FotoManager(kocaeliFotos); break;
            case Cities.Konya: FotoManager(konyaFotos); break;
            case Cities.Manisa: FotoManager(manisaFotos); break;
            case Cities.Malatya: FotoManager(malatyaFotos); break;
            case Cities.Maras: FotoManager(marasFotos); break;
            case Cities.Mardin: FotoManager(mardinFotos); break;
            case Cities.Mugla: FotoManager(muglaFotos); break;
            case Cities.Ordu: FotoManager(orduFotos); break;
            case Cities.Sakarya: FotoManager(sakaryaFotos); break;
            case Cities.Samsun: FotoManager(samsunFotos); break;
            case Cities.Tekirdag: FotoManager(tekirdagFotos); break;
            case Cities.Trabzon: FotoManager(trabzonFotos); break;
            case Cities.Urfa: FotoManager(urfaFotos); break;
            case Cities.Van: FotoManager(vanFotos); break;

            case Cities.Bukres: FotoManager(bukresFotos); break;
            case Cities.Londra: FotoManager(londraFotos); break;
            case Cities.Dublin: FotoManager(dublinFotos); break;
            case Cities.Oslo: FotoManager(osloFotos); break;
            case Cities.Stokholm: FotoManager(stokholmFotos); break;
            case Cities.Zagreb: FotoManager(zagrebFotos); break;
            case Cities.Atina: FotoManager(atinaFotos); break;
            case Cities.Roma: FotoManager(romaFotos); break;
            case Cities.Lizbon: FotoManager(lizbonFotos); break;
            case Cities.Madrid: FotoManager(madridFotos); break;
            case Cities.Paris: FotoManager(parisFotos); break;
            case Cities.Berlin: FotoManager(berlinFotos); break;
            case Cities.Amsterdam: FotoManager(amsterdamFotos); break;
            default: break;
        }
    }

    /// <summary>
    /// Shows a message for 3 seconds. Cancelling the pending hide first gives a new message the
    /// full 3 seconds, so an earlier timer cannot cut it short.
    /// </summary>
    private void PrintInfo(string str) {
        CancelInvoke("RemoveTextInfo");
        text_info.SetActive(true);
        text_info.GetComponent<Text>().text = str;
        Invoke("RemoveTextInfo", 3);
    }

    private void RemoveTextInfo() {
        text_info.SetActive(false);
    }
}
