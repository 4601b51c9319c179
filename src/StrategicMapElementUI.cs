/*
 * Keeps a UI element on the root canvas placed over a 3D world position and sized by how far it is
 * from the world camera. Lua callers use the static wrappers, which take the instance as their
 * first argument: activate it, load its curves, then give it a world position. While it is active,
 * Update recomputes position and scale from the stored world coordinates whenever the camera
 * moves. Both curves are optional; without them the scale stays 1 and there is no height offset.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;
using System;


[SLua.CustomLuaClassAttribute]
public class StrategicMapElementUI : MonoBehaviour
{
    private bool m_isUIActive;
    private float m_curScale = 1f;
	private float m_curDxf = 0f;
	private float m_worldX;
	private float m_worldY;
	private float m_worldZ;

	/// <summary>
	/// Camera position at the last refresh; when it is reset to zero, the next Update refreshes
	/// unless the camera sits exactly at the origin.
	/// </summary>
	private Vector3 m_lastCameraPos = Vector3.zero;

    private Canvas m_rootCanvas;
    private Camera m_camera;
    private RectTransform m_transform;
    private RectTransform m_rootTransform;
    private AnimationCurve m_scaleCurve;
    private AnimationCurve m_offsetYCurve;
    
    private float DepthScale = 0.2f;

	void Awake()
	{
		m_transform = GetComponent<RectTransform>();
	}

	void Start()
    {
        
    }

    
    void Update()
    {
		try
		{
			if(m_isUIActive)
			{
				Camera camera = CSWorldCamera.camera;
				// Only a camera move triggers a recompute, so a still camera costs no layout work
				// per frame.
				if (camera != null && m_lastCameraPos != camera.transform.position)
				{
					m_lastCameraPos = camera.transform.position;
					m_curDxf = Common.GetLodDistance();
					SetPosition(m_worldX, m_worldY, m_worldZ);
				}
			}
		}
		catch (Exception ex)
		{
			// Exceptions are logged here rather than escaping Update.
			Unity3dUtils.PlatformDebugExceptionLog(ex);
		}
	}


    // 设置是否UI激活
    public static void SetUIActiveS(StrategicMapElementUI self, bool active)
    {
        self.SetUIActive(active);
    }


    // 初始化缩放曲线+位置曲线
    public static void SetCurveS(StrategicMapElementUI self,  string scaleKey, string offsetYKey)
    {
        self.SetCurve(scaleKey, offsetYKey);
    }


    // 设置游戏内单位（3D）位置
    // @x : 世界坐标 x轴

    // @y : 世界坐标 y轴
    // @z : 世界坐标 z轴
    public static void SetPositionS(StrategicMapElementUI self, float x, float y, float z)
    {
        self.SetPosition(x, y, z);
    }


    // 初始化
    private void SetUIActive(bool active)
    {
        m_isUIActive = active;
        if (active)
        {
            // Needs m_transform from Awake, so activation must come after Awake.
            m_rootCanvas = UICommon.GetRootCanvas(m_transform);
            m_camera = m_rootCanvas.worldCamera;
            m_rootTransform = m_rootCanvas.GetComponent<RectTransform>();

            // The stored world coordinates reset to the origin, so until SetPositionS is called a
            // refresh places the element for world point (0,0,0).
            m_curDxf = 0f;
            m_worldX = 0f;
            m_worldY = 0f;
            m_worldZ = 0f;

            m_curScale = 1f;
            m_lastCameraPos = Vector3.zero;
        }
        else
        {
            m_camera = null;
        }
    }


    // 初始化曲线
    private void SetCurve(string scaleKey, string offsetYKey)
    {
        AnimCurveDict curveDict = GetComponentInParent<AnimCurveDict>();
        // With no AnimCurveDict among the parents, the curves keep their previous values, which
        // start as null.
        if (curveDict)
        {
            m_scaleCurve = curveDict.GetCurve(scaleKey);
            m_offsetYCurve = curveDict.GetCurve(offsetYKey);
        }
    }


    // 根据距离自动设置大小缩放
    private void SetScale()
    {
        Camera camera = CSWorldCamera.camera;
        if(camera == null)
		{
            return;
		}

        float distance = Vector3.Distance(new Vector3(m_worldX, m_worldY, m_worldZ), camera.transform.position);
        // The curve input is distance times field of view, e.g. 100 units at a 60 degree FOV gives
        // 6000.
        float offsetX = distance * camera.fieldOfView;
        float size = 1f;
        if (m_scaleCurve != null)
        {
            size = m_scaleCurve.Evaluate(offsetX);
        }

        m_curScale = size;
        transform.localScale = new Vector3(m_curScale, m_curScale, 1.0f);
    }



    // 设置位置【 x, y, z 】表示世界坐标
    private void SetPosition(float x, float y, float z)
    {
		// The coordinates are stored first because SetScale reads them back.
		m_worldX = x;
		m_worldY = y;
		m_worldZ = z;
		m_transform.anchoredPosition = WorldToUIPos(x, y, z);

		SetScale();
		
	}

	public Vector2 WorldToUIPos(float x, float y, float z, bool calcOffset = true)
	{
		if (calcOffset)
		{
			float offsetY = 0;
			if (m_offsetYCurve != null)
			{
				offsetY = m_offsetYCurve.Evaluate(Common.GetLodDistance());
			}

			// The same offset raises both y and z.
			z = z + offsetY;
			y = y + offsetY;
		}

		var viewportPos = CSWorldCamera.camera.WorldToViewportPoint(new Vector3(x, y, z));

		float canvasW = m_rootTransform.sizeDelta.x;
		float canvasH = m_rootTransform.sizeDelta.y;
		// Viewport coordinates run from 0 to 1, so (0.5, 0.25) on a 1920x1080 canvas gives (960,
		// 270).
		float posX = viewportPos.x * canvasW;
		float posY = viewportPos.y * canvasH;

		return new Vector2(posX, posY);
	}
}
