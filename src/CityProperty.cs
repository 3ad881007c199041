using UnityEngine;

/// <summary>
/// Holds the unlock resource value for each city. Callers divide it by 100 to get the price.
/// </summary>
public class CityProperty : MonoBehaviour
{
    //turkey's cities Resource
    public static int Istanbul = 5313000;
    public static int Ankara = 25437000;
    public static int Izmir = 12007000;
    public static int Bursa = 10882000;
    public static int Antalya = 20909000;
    public static int Adana = 14125000;
    public static int Konya = 41001000;
    public static int Antep = 6887000;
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
    /// Maps a Cities enum value to its resource value. The Turkish cases match the fields above.
    /// </summary>
    public static int GetCityResources(int cityNumber) {
        int incValue;
        switch (cityNumber) {
            case 1:incValue = 14125000; break;
            case 6:incValue = 25437000; break;
            case 7:incValue = 20909000; break;
            case 9:incValue = 7943000; break;
            case 10:incValue = 14272000; break;
            case 16:incValue = 10882000; break;
            case 20:incValue = 11861000; break;
            case 21:incValue = 15272000; break;
            case 24:incValue = 25355000; break;
            case 26:incValue = 13925000; break;
            case 27:incValue = 6887000; break;
            case 31:incValue = 5867000; break;
            case 33:incValue = 15620000; break;
            case 34:incValue = 5313000; break;
            case 35:incValue = 12007000; break;
            case 38:incValue = 17170000; break;
            case 41:incValue = 3623000; break;
            case 42:incValue = 41001000; break;
            case 45:incValue = 13269000; break;
            // Case order does not matter in a switch, so 45 before 44 changes nothing.
            case 44:incValue = 12146000; break;
            case 46:incValue = 14525000; break;
            case 47:incValue = 8858000; break;
            case 48:incValue = 12974000; break;
            case 52:incValue = 5952000; break;
            case 54:incValue = 4878000; break;
            case 55:incValue = 9352000; break;
            case 59:incValue = 6339000; break;
            case 61:incValue = 4662000; break;
            case 63:incValue = 19451000; break;
            case 65:incValue = 21334000; break;
            // The European cases match the fields above too.
            case 82:incValue = 238391000; break;
            case 83:incValue = 244820000; break;
            case 84:incValue = 70280000; break;
            case 85:incValue = 270000000; break;
            case 86:incValue = 449964000; break;
            case 87:incValue = 56542000; break;
            case 88:incValue = 131940000; break;
            case 89:incValue = 301230000; break;
            case 90:incValue = 91568000; break;
            case 91:incValue = 498506000; break;
            case 92:incValue = 547030000; break;
            case 93:incValue = 357021000; break;
            case 94:incValue = 41526000; break;
            // An unknown number falls back to Ankara's value, so a bad index still gets a price
            // instead of failing.
            default:incValue = 25437000; break;
        }
        return incValue;
    }
}
