// Stand-in for the time-of-day sky plug-in, which is not here: it keeps the hour and the
// weather that the scripts read, and draws no sky.
using System.Globalization;
using System.Xml;
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
    public static TOD_Sky Instance;

    public TOD_CycleParameters Cycle = new TOD_CycleParameters();
    public TOD_Components Components = new TOD_Components();

    // The sun is up from 6 to 18.
    public bool IsDay => Cycle.Hour >= 6 && Cycle.Hour < 18;
    public bool IsNight => !IsDay;

    public TOD_Sky() => Instance = this;

    // Reads the cycle's hour from a sky file such as src/sky.xml.
    public void LoadParameters(string xml)
    {
        var doc = new XmlDocument();
        doc.LoadXml(xml);
        Cycle.Hour = float.Parse(doc.SelectSingleNode("//Cycle/Hour").InnerText, CultureInfo.InvariantCulture);
    }
}

public class TOD_CycleParameters
{
    public float Hour = 12;
}

public class TOD_Components
{
    public TOD_WeatherParameters Weather = new TOD_WeatherParameters();
}

public class TOD_WeatherParameters
{
    public TOD_WeatherType Weather;
}
