/*
 * Loads a table that maps map-cell keys to ambient sound type codes. When the camera is at a near
 * LOD level and the view centre has stopped moving, it finds which 60-unit cells the camera's view
 * covers on the ground plane. It then ORs the type codes of those cells together and passes the
 * result to the script function PlayAmbientSfx. A single shared instance holds the table, and
 * UpdateEnvSound must be called repeatedly for any update to happen.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class CSEnvSoundMgrV2
{
    /// <summary>
    /// Built during static initialization, so the data file has already been read before
    /// GetInstance first returns.
    /// </summary>
    static readonly CSEnvSoundMgrV2 m_instance = new CSEnvSoundMgrV2();

    private bool m_need_update_sound = false;
    private Vector2 m_current_view_center = Vector2.zero;
    private Plane m_terrain_plane = new Plane(Vector3.up, Vector3.zero);

    private const int m_env_sound_tile_width = 180;
    /// <summary>
    /// Cell size in world units: world x 130 falls in cell 130 / 60 = 2.
    /// </summary>
    private const int m_env_sound_piece_width = 60; //大地图 60*60格子用于计算音效区域

    private const string m_env_sound_default_type = "0"; //<音效类型字符串>
    private const string m_env_sound_data_file = "EnvSoundData.txt"; // one "x_y=type" a line

    public Dictionary<string, string> m_env_sound_data_dict = new Dictionary<string, string>(); //大地图格子用到的音效类型

    public CSEnvSoundMgrV2()
    {
        // If the file is missing, the table stays empty, so every lookup logs an error and falls
        // back to the default type.
        byte[] data = GameRoot.GetFileContent(m_env_sound_data_file);
        if (data == null)
        {
            return;
        }
        foreach (string line in Encoding.UTF8.GetString(data).Split(Common.DATA_DELIMITER_LEVEL_1, System.StringSplitOptions.RemoveEmptyEntries))
        {
            // The first part becomes the key and the second part the type, and a repeated key
            // overwrites the earlier entry.
            string[] pair = line.Split(Common.DATA_DELIMITER_LEVEL_0);
            m_env_sound_data_dict[pair[0]] = pair[1];
        }
    }

    public static CSEnvSoundMgrV2 GetInstance()
    {
        return m_instance;
    }

    public void ClearData()
    {
        m_env_sound_data_dict.Clear();
        m_need_update_sound = false;
        m_current_view_center = Vector2.zero;
    }

    public void UpdateEnvSound(Vector2 pos)
    {
        int current_level = LodCamera.instance.GetCurrentLodLevel();
        if (current_level <= 1) //高度低于近景层，需要考虑播放环境音
        {
            // A change of position only records it and marks work pending; the recompute runs on a
            // later call with the same position. For calls at A, B, B, the second B triggers it.
            if (m_current_view_center != pos)
            {
                m_current_view_center = pos;
                m_need_update_sound = true;
            }
            else
            {
                if (m_need_update_sound)
                {
                    DoUpdateEnvSound();
                    m_need_update_sound = false;
                }
            }
        }
    }

    private string GetEnvSoundTypeAt(int piece_x, int piece_y)
    {
        // Builds keys in the same "x_y" form as the data file.
        string key = piece_x.ToString() + "_" + piece_y.ToString();
        if (m_env_sound_data_dict.ContainsKey(key))
        {
            return m_env_sound_data_dict[key];
        }
        else
        {

            Debug.LogError("CSEnvSoundMgrV2 : key not found in dict = " + key);
            return m_env_sound_default_type;
        }
    }

    private void DoUpdateEnvSound()
    {
        if (Camera.main)
        {
            Ray leftBottomRay = Camera.main.ViewportPointToRay(new Vector3(0, 0, 0));
            Ray rightBottomRay = Camera.main.ViewportPointToRay(new Vector3(1, 0, 0));
            Ray rightTopRay = Camera.main.ViewportPointToRay(new Vector3(1, 1, 0));
            Ray leftTopRay = Camera.main.ViewportPointToRay(new Vector3(0, 1, 0));

            float rayLength = 0;
            // Intersects each corner ray with the horizontal plane through the origin, with normal
            // up.
            m_terrain_plane.Raycast(leftBottomRay, out rayLength);
            Vector3 leftBottomPos = Common.CalcRayEnterPos(leftBottomRay, rayLength);
            m_terrain_plane.Raycast(rightBottomRay, out rayLength);
            Vector3 rightBottomPos = Common.CalcRayEnterPos(rightBottomRay, rayLength);
            m_terrain_plane.Raycast(rightTopRay, out rayLength);
            Vector3 rightTopPos = Common.CalcRayEnterPos(rightTopRay, rayLength);
            m_terrain_plane.Raycast(leftTopRay, out rayLength);
            Vector3 leftTopPos = Common.CalcRayEnterPos(leftTopRay, rayLength);

            // The minimum x comes from the top-left corner, the minimum z from the bottom-left,
            // and both maxima from the top-right. Integer division truncates toward zero, so -30 /
            // 60 gives 0.
            int view_min_x = (Mathf.FloorToInt(leftTopPos.x)) / m_env_sound_piece_width;
            int view_min_y = (Mathf.FloorToInt(leftBottomPos.z)) / m_env_sound_piece_width;
            int view_max_x = (Mathf.FloorToInt(rightTopPos.x)) / m_env_sound_piece_width;
            int view_max_y = (Mathf.FloorToInt(rightTopPos.z)) / m_env_sound_piece_width;

            int result = 0;
            for (int i = view_min_x; i <= view_max_x; i++)
            {
                for (int j = view_min_y; j <= view_max_y; j++)
                {
                    // Types are treated as bit flags, so cells of types 1 and 4 combine to 5.
                    result |= int.Parse(GetEnvSoundTypeAt(i, j));
                }
            }
            // Called on every recompute, even when the combined value is 0.
            Common.GetLuaFunction("PlayAmbientSfx").call(result);
        }
    }


}
