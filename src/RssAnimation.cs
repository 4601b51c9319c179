using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// The resource-collect animation: the icons of a group burst out from where the resource was
/// collected, then fly to the target. Runs its groups each frame until their items are gone.
/// </summary>
[CustomLuaClass]
public class RssAnimation : MonoBehaviour
{
    public static RssAnimation instance;

    private List<RssAniGroup> m_groups = new List<RssAniGroup>();

    public class RssAniItem
    {
        public GameObject m_go;

        /// <summary>
        /// The burst's turn from the line to the target, -1..1 times m_randomDirectFactor half-turns.
        /// </summary>
        public float m_random;

        /// <summary>
        /// Where its flight started, or restarted after the map moved.
        /// </summary>
        public Vector3 m_from;
    }

    [CustomLuaClass]
    public class RssAniGroup
    {
        public List<RssAniItem> m_rssAniItems = new List<RssAniItem>();
        public float m_step1TotalClock;
        public float m_step2TotalClock;

        /// <summary>
        /// How the burst slows: at k of its time it has gone 1-(1-k)^m_step1VT of m_step1Dist.
        /// </summary>
        public float m_step1VT;
        public float m_tClock;
        public int m_passFrame;
        public float m_step1Dist;

        /// <summary>
        /// The items move in the screen plane (x, y) to m_targetUIPos, else on the ground (x, z) to m_targetPos.
        /// </summary>
        public bool m_is2D;

        /// <summary>
        /// Change of the items' scale per second of flight.
        /// </summary>
        public Vector3 m_scaleSpeed;

        /// <summary>
        /// 0: every item bursts straight towards the target; 1: any way round.
        /// </summary>
        public float m_randomDirectFactor;
        public Vector3 m_startPos;
        public Vector3 m_targetPos;
        public Vector3 m_targetUIPos;

        /// <summary>
        /// The functions called when the animation ends.
        /// </summary>
        public LuaTable m_callbackLuaTab;

        /// <summary>
        /// The clock at which the flight started or was re-aimed; below m_step1TotalClock until then.
        /// </summary>
        private float m_flyClock = -1;

        public void Update(float dt)
        {
            m_tClock += dt;
            m_passFrame++;
            if (m_tClock < m_step1TotalClock)
            {
                Burst(m_tClock / m_step1TotalClock);
                return;
            }
            if (m_flyClock < m_step1TotalClock)
            {
                Burst(1);
                m_flyClock = m_step1TotalClock;
            }
            float end = m_step1TotalClock + m_step2TotalClock;
            if (m_tClock >= end)
            {
                ClearData();
                if (m_callbackLuaTab != null)
                {
                    foreach (LuaTable.TablePair pair in m_callbackLuaTab)
                    {
                        ((LuaFunction)pair.value).call();
                    }
                }
                return;
            }
            Vector3 target = m_is2D ? m_targetUIPos : m_targetPos;
            foreach (RssAniItem item in m_rssAniItems)
            {
                item.m_go.transform.position = Vector3.Lerp(item.m_from, target, (m_tClock - m_flyClock) / (end - m_flyClock));
                item.m_go.transform.localScale += m_scaleSpeed * dt;
            }
        }

        /// <summary>
        /// Places the items k of the way through the burst.
        /// </summary>
        private void Burst(float k)
        {
            Vector3 line = (m_is2D ? m_targetUIPos : m_targetPos) - m_startPos;
            if (!m_is2D)
            {
                line.y = 0;
            }
            float dist = m_step1Dist * (1 - Mathf.Pow(1 - k, m_step1VT));
            foreach (RssAniItem item in m_rssAniItems)
            {
                Quaternion turn = Quaternion.AngleAxis(item.m_random * 180 * m_randomDirectFactor, m_is2D ? Vector3.forward : Vector3.up);
                item.m_from = m_startPos + turn * line.normalized * dist;
                item.m_go.transform.position = item.m_from;
            }
        }

        /// <summary>
        /// Flies the items on from where they are to the target as it is now, in the time left (during the
        /// burst the flight has not started: it will start from the burst's end).
        /// </summary>
        public void OnMapMoved()
        {
            m_flyClock = m_tClock;
            foreach (RssAniItem item in m_rssAniItems)
            {
                item.m_from = item.m_go.transform.position;
            }
        }

        public void ClearData()
        {
            foreach (RssAniItem item in m_rssAniItems)
            {
                Object.Destroy(item.m_go);
            }
            m_rssAniItems.Clear();
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Fills the group with count copies of prefab under this object, at its start, and runs it.
    /// </summary>
    public void Play(RssAniGroup group, GameObject prefab, int count)
    {
        for (int i = 0; i < count; i++)
        {
            RssAniItem item = new RssAniItem();
            item.m_go = Instantiate(prefab, transform);
            item.m_go.transform.position = group.m_startPos;
            item.m_random = Random.Range(-1f, 1f);
            group.m_rssAniItems.Add(item);
        }
        m_groups.Add(group);
    }

    void Update()
    {
        foreach (RssAniGroup group in m_groups.ToArray())
        {
            // A group cleared, at its end or by ClearData, is done.
            if (group.m_rssAniItems.Count == 0)
            {
                m_groups.Remove(group);
            }
            else
            {
                group.Update(Time.deltaTime);
            }
        }
    }
}
