/*
 * Lazily creates one shared instance under a lock, checking for null before and after locking;
 * AddRecord returns true for any message.
 */
using System.Collections.Generic;

public class MysqlLog
{
	private static MysqlLog _instance = null;
	private static readonly object SynObject = new object();
	private List<string> m_tabsList = new List<string>();

	private MysqlLog()
	{
	}

	public static MysqlLog Instance
	{
		get
		{
			if (_instance == null)
			{
				lock (SynObject)
				{
					if (_instance == null)
					{
						_instance = new MysqlLog();
					}
				}
			}
			return _instance;
		}
	}

	public bool AddRecord(string msg)
	{
		return true;
	}
} // Class_end
