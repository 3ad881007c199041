/*
 * Holds a resource amount for each city and looks it up by the city numbers of CityManager's
 * Cities enum. CityManager divides the amount by 100 to get the unlock cost that it charges
 * against ClickMechanism.distanceMeter.
 */
using UnityEngine;

public class CityProperty : MonoBehaviour
{
    //turkey's cities Resource
    public static int Istanbul = 5313000;
    /// <summary>
    /// The amounts are public static and writable, so changing one at runtime changes the cost
    /// GetCityResources returns from then on. Ankara's 25437000 is also the fallback for numbers
    /// that are not listed.
    /// </summary>
    public static int Ankara = 25437000;
    public static int Izmir = 12007000;
    public static int Bursa = 10882000;
    public static int Antalya = 20909000;
    public static int Adana = 14125000;
    public static int Konya = 41001000;
    public static int Antep = 6887000;
    /// <summary>
    /// Sanlıurfa is returned for number 63, which Cities names Urfa, and Kahramanmaras for 46,
    /// which Cities names Maras.
    /// </summary>
    public static int Sanlıurfa = 19451000;
    public static int Mersin = 15620000;
    public static int Kocaeli = 3623000;
    public static int Diyarbakir = 15272000;
    public static int Hatay = 5867000;
    public static int Manisa = 13269000;
    public static int Kayseri = 17170000;
    public static int Samsun = 9352000;
    public static int Balikesir = 14272000;
    public static int Kahramanmaras = 14525000;
    public static int Van = 21334000;
    public static int Aydin = 7943000;
    public static int Denizli = 11861000;
    public static int Sakarya = 4878000;
    public static int Tekirdag = 6339000;
    public static int Mugla = 12974000;
    public static int Eskisehir = 13925000;
    public static int Mardin = 8858000;
    public static int Malatya = 12146000;
    public static int Trabzon = 4662000;
    public static int Erzurum = 25355000;
    public static int Ordu = 5952000;
    //Europe's cities Resource
    public static int Bukres = 238391000;
    /// <summary>
    /// The largest amount, Paris at 547030000, is below int.MaxValue (2147483647), so every amount
    /// fits in an int. All amounts are multiples of 1000, so dividing by 100 in CityManager gives
    /// an exact cost, for example Amsterdam 41526000 / 100 = 415260.
    /// </summary>
    public static int Londra = 244820000;
    public static int Dublin = 70280000;
    public static int Oslo = 270000000;
    public static int Stokholm = 449964000;
    public static int Zagreb = 56542000;
    public static int Atina = 131940000;
    public static int Roma = 301230000;
    public static int Lizbon = 91568000;
    public static int Madrid = 498506000;
    public static int Paris = 547030000;
    public static int Berlin = 357021000;
    public static int Amsterdam = 41526000;


    /// <summary>
    /// Maps a Cities enum value to its resource field above.
    /// </summary>
    public static int GetCityResources(int cityNumber) {
        // Cases match by number, so their order does not matter (45 comes before 44). A number
        // that is not listed, such as 2 or 95, falls to the default and returns Ankara's 25437000,
        // and CityManager would then charge 254370 for it.
        int incValue;
        switch (cityNumber) {
            case 1:incValue = Adana; break;
            case 6:incValue = Ankara; break;
            case 7:incValue = Antalya; break;
            case 9:incValue = Aydin; break;
            case 10:incValue = Balikesir; break;
            case 16:incValue = Bursa; break;
            case 20:incValue = Denizli; break;
            case 21:incValue = Diyarbakir; break;
            case 24:incValue = Erzurum; break;
            case 26:incValue = Eskisehir; break;
            case 27:incValue = Antep; break;
            case 31:incValue = Hatay; break;
            case 33:incValue = Mersin; break;
            case 34:incValue = Istanbul; break;
            case 35:incValue = Izmir; break;
            case 38:incValue = Kayseri; break;
            case 41:incValue = Kocaeli; break;
            case 42:incValue = Konya; break;
            case 45:incValue = Manisa; break;
            case 44:incValue = Malatya; break;
            case 46:incValue = Kahramanmaras; break;
            case 47:incValue = Mardin; break;
            case 48:incValue = Mugla; break;
            case 52:incValue = Ordu; break;
            case 54:incValue = Sakarya; break;
            case 55:incValue = Samsun; break;
            case 59:incValue = Tekirdag; break;
            case 61:incValue = Trabzon; break;
            case 63:incValue = Sanlıurfa; break;
            case 65:incValue = Van; break;
            case 82:incValue = Bukres; break;
            case 83:incValue = Londra; break;
            case 84:incValue = Dublin; break;
            case 85:incValue = Oslo; break;
            case 86:incValue = Stokholm; break;
            case 87:incValue = Zagreb; break;
            case 88:incValue = Atina; break;
            case 89:incValue = Roma; break;
            case 90:incValue = Lizbon; break;
            case 91:incValue = Madrid; break;
            case 92:incValue = Paris; break;
            case 93:incValue = Berlin; break;
            case 94:incValue = Amsterdam; break;
            default:incValue = Ankara; break;
        }
        return incValue;
    }
}
