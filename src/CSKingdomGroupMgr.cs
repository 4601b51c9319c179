/*
 * Converts coordinates between the client's single local map and per-kingdom server coordinates,
 * using static state filled from Lua tables. InitKindomKeyMap builds a grid of kingdom keys, Init
 * loads per-kingdom offsets, and SetSize sets the tile size and the clamping bounds. These must
 * run before any conversion, because the lookups throw on a null grid or a missing key.
 * ServerToLocalPos adds a kingdom's position offset. LocalToServerPos clamps the point, picks the
 * grid tile by floor division, reads that tile's key and subtracts the same offset.
 */
using System;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class CSKingdomGroupMgr
{
	private class Vector2d
	{
		public double x;
		public double y;
	}

	static double m_width = 7200;
	static double m_height = 7200;
	static double m_minX;
	static double m_maxX;
	static double m_minY;
	static double m_maxY;

	static int[][] m_kingdomKeyMap = null;
	static Dictionary<int, Vector2d> m_kingdomOffsets = new Dictionary<int, Vector2d>();
	static Dictionary<int, Vector2d> m_kingdomPosOffsets = new Dictionary<int, Vector2d>();

	public static void InitKindomKeyMap(LuaTable kingdomKeyMap) {
		m_kingdomKeyMap = new int[kingdomKeyMap.length()][];
		foreach (LuaTable.TablePair pair in kingdomKeyMap) {
			// Lua numbers arrive as doubles and Lua arrays start at 1, so key 1.0 becomes index 0;
			// keys must run consecutively from 1 to fit the row sized by length().
			int idx = (int)(double)pair.key - 1;
			LuaTable arr = (LuaTable)pair.value;

			var row = new int[arr.length()];
			foreach (LuaTable.TablePair p in arr) {
				int i = (int)(double)p.key - 1;
				row[i] = (int)(double)p.value;
			}

			m_kingdomKeyMap[idx] = row;
		}
	}

	/// <summary>
	/// Width and height are the size of one kingdom tile, and the min and max values are the
	/// clamping bounds used by LocalToServerPos.
	/// </summary>
	public static void SetSize(double width, double height, double minX, double maxX, double minY, double maxY) {
		m_width = width;
		m_height = height;
		m_minX = minX;
		m_maxX = maxX;
		m_minY = minY;
		m_maxY = maxY;
	}

	public static void Init(LuaTable kingdomOffsets, LuaTable kingdomPosOffsets)
	{
		m_kingdomOffsets.Clear();
		foreach (LuaTable.TablePair pair in kingdomOffsets) {
			int key = (int)(double)pair.key;
			LuaTable val = (LuaTable)pair.value;
			Vector2d v = new Vector2d();
			v.x = (double)val ["x"];
			v.y = (double)val ["y"];

			m_kingdomOffsets[key] = v;
		}

		m_kingdomPosOffsets.Clear();
		foreach (LuaTable.TablePair pair in kingdomPosOffsets) {
			int key = (int)(double)pair.key;
			LuaTable val = (LuaTable)pair.value;
			Vector2d v = new Vector2d();
			v.x = (double)val ["x"];
			v.y = (double)val ["y"];
			m_kingdomPosOffsets[key] = v;
		}
	}

	// 将服务器坐标转换成本地坐标
	public static void ServerToLocalPos(double x, double y, int mapKey, out double rx, out double ry)
	{
		// A mapKey with no loaded position offset throws KeyNotFoundException.
		Vector2d offset = m_kingdomPosOffsets[mapKey];
		rx = x + offset.x;
		ry = y + offset.y;
	}

	// 将本地坐标转换成服务器坐标
	public static void LocalToServerPos (double x, double y, out double rx, out double ry, out int mapKey)
	{
		// Clamping keeps the tile indices computed below inside the key grid.
		if (x < m_minX) {
			x = m_minX;
		} else if (x > m_maxX) {
			x = m_maxX;
		}

		if (y < m_minY) {
			y = m_minY;
		} else if (y > m_maxY) {
			y = m_maxY;
		}

		// With width 7200, x = 10000 gives i = 1 and x = 7199 gives i = 0; j indexes grid rows and
		// i indexes columns.
		int i = (int)Math.Floor (x / m_width);
		int j = (int)Math.Floor (y / m_height);

		// 通过i,j算出服务器上的key
		mapKey = m_kingdomKeyMap [j] [i];
		Vector2d offset = m_kingdomPosOffsets[mapKey];

		rx = x - offset.x;
		ry = y - offset.y;
	}

}
