/*
 * Once m_create_city is set, Update loads every sprite under m_source_path and builds one holder
 * per non-mask sprite on an eight-wide grid, pairing each with its "_mask" sibling. The built
 * sprite objects are kept by name in m_buildings, and m_city_ready stops the build from repeating.
 * DoSetLightOn waits the given delay, then pushes the alliance and master colors to every
 * building's SpriteDualHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenTempCity : NightObject {


    // test only, generate cities
    public bool m_create_city;
    /// <summary>
    /// Set only after the whole build finishes, so Update does not build twice and DoSetLightOn
    /// knows m_buildings is filled.
    /// </summary>
    private bool m_city_ready = false;
    // key - buildingname, 
    private Dictionary<string, GameObject> m_buildings;


    public string m_source_path = "TestCityBuilding";

    // alliance color
    public Color m_alli_color = new Color(0, 0.247F, 0.463F);
    // building master color
    public Color m_civ_color = Color.green;

    private void Update() {
        if (m_create_city && !m_city_ready) {

            UnityEngine.Object[] loaded = Resources.LoadAll(m_source_path, typeof(Sprite));
            
            Dictionary<string, Sprite> raw = new Dictionary<string, Sprite>();
            // Dictionary.Add throws if two loaded sprites share a name.
            for (int i = 0; i != loaded.Length; ++i) {
                Sprite sprite = loaded[i] as Sprite;
                raw.Add(sprite.name, sprite);
            }

            int id = 0;
            m_buildings = new Dictionary<string, GameObject>();
            Material material = Resources.Load("map_building", typeof(Material)) as Material;
            foreach (var kv in raw) {
                // Mask sprites get no holder and use no grid id; they are only looked up by their
                // base name.
                if (kv.Key.EndsWith("_mask")) continue;

                // Eight buildings per row, 0.9 units apart: id 10 gives x = 2, z = 1, so a local
                // position of (1.8, 0, 0.9).
                int x = id % 8;
                int z = Mathf.FloorToInt(id / 8);

                GameObject holder = new GameObject(kv.Key);
                holder.transform.SetParent(this.transform, false);
                holder.transform.localPosition = new Vector3(x * 0.9f, 0, z * 0.9f);
                holder.transform.localEulerAngles = Vector3.zero;

                GameObject building = new GameObject("sprite");
                building.transform.SetParent(holder.transform, false);
                building.transform.localPosition = Vector3.zero;
                building.transform.localEulerAngles = new Vector3(45, 45, 45);

                m_buildings.Add(kv.Key, building);
                

                SpriteRenderer sr = building.AddComponent<SpriteRenderer>();
                sr.sprite = kv.Value;
                sr.sharedMaterial = material;

                SpriteDualHelper sdh = building.AddComponent<SpriteDualHelper>();
                // The indexer throws if a sprite has no matching sibling named with "_mask"
                // appended.
                sdh.m_mask_sprite = raw[kv.Key + "_mask"];

                building.AddComponent<NightMask>();

                ++id;
                
            }
            
            
            m_city_ready = true;
        }
    }

    protected override IEnumerator DoSetLightOn(bool on, float delay) {
        yield return new WaitForSeconds(delay);
        // Before the build, m_buildings is null, so colors are applied only once the city exists.
        if (m_city_ready) {
            foreach (var kv in m_buildings) {
                SpriteDualHelper sprite = kv.Value.GetComponent<SpriteDualHelper>();
                SpriteDualHelper.SetColor_S(sprite, "_Color_1", m_alli_color );
                SpriteDualHelper.SetColor_S(sprite, "_Color_2", m_civ_color );
            }
        }

    }



    

}
