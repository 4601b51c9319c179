using System.Collections.Generic;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class MapCityManager
{
    /// <summary>
    /// The cities on the map by id.
    /// </summary>
    public static Dictionary<int, GameObject> m_city_dict = new Dictionary<int, GameObject>();
}
