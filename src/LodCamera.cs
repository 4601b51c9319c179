using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Sits on the world camera. The LOD level is the number of level thresholds the LOD distance has
/// passed; when the distance changes every active LodBase is told to update.
/// </summary>
public class LodCamera : LodBase
{
    public static LodCamera instance;

    /// <summary>
    /// The data file of the levels: one line a level, "start distance, map piece width", ascending.
    /// </summary>
    public static string s_lod_data_file = "LodLevels.txt";

    public GameObject m_blur_plane;

    private float[] m_lod_start = { 0 };
    private int[] m_map_piece_width = { 1 };
    private float m_last_dxf = float.NaN;

    void Awake()
    {
        instance = this;
        ReadLodArrayFromGameDataS(this);
    }

    void Update()
    {
        float dxf = Common.GetLodDistance();
        if (dxf == m_last_dxf)
        {
            return;
        }
        m_last_dxf = dxf;
        if (LodScalerMgr.instance != null)
        {
            LodScalerMgr.instance.UpdateScale(dxf);
        }
        foreach (LodBase lod in FindObjectsOfType<LodBase>())
        {
            lod.UpdateLod();
        }
    }

    public static void ReadLodArrayFromGameDataS(LodCamera self)
    {
        byte[] data = GameRoot.GetFileContent(s_lod_data_file);
        if (self == null || data == null)
        {
            return;
        }
        List<float> start = new List<float>();
        List<int> width = new List<int>();
        foreach (string line in Encoding.UTF8.GetString(data).Split(Common.DATA_DELIMITER_LEVEL_1, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] values = line.Split(',');
            if (values.Length == 2 && !line.StartsWith("#"))
            {
                start.Add(float.Parse(values[0], CultureInfo.InvariantCulture));
                width.Add(int.Parse(values[1], CultureInfo.InvariantCulture));
            }
        }
        if (start.Count > 0)
        {
            self.m_lod_start = start.ToArray();
            self.m_map_piece_width = width.ToArray();
        }
    }

    public int GetLodLevelByDxf(float dxf)
    {
        int level = 0;
        while (level + 1 < m_lod_start.Length && dxf >= m_lod_start[level + 1])
        {
            level++;
        }
        return level;
    }

    public int GetCurrentLodLevel()
    {
        return GetLodLevelByDxf(Common.GetLodDistance());
    }

    public int GetMapPieceWidth()
    {
        return m_map_piece_width[GetCurrentLodLevel()];
    }
}
