using System.Collections.Generic;
using UnityEngine;

public class MapPieceManager
{
    private static MapPieceManager m_instance = new MapPieceManager();

    /// <summary>
    /// The loaded map pieces by "x_y" key.
    /// </summary>
    private Dictionary<string, GameObject> m_piece_dict = new Dictionary<string, GameObject>();

    public static MapPieceManager GetInstance()
    {
        return m_instance;
    }

    public void Reset()
    {
        m_piece_dict.Clear();
    }
}
