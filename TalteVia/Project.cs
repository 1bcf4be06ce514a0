/*
 * Plain data holders: EnemySetting keeps a sprite type, hit rectangle and name; MapItem keeps a
 * map ID, object type, type and eight integer parameters; EviProject keeps a size, three file
 * paths and a player start index. None of these classes calls another, and each constructor sets
 * -1, zero, 1 by 1 or empty strings.
 */
using System.Drawing;
using HPLNetLib;

public class EnemySetting
{
	public int m_nSpriteType;
	public HPLNetRect m_HitRect;
	public string m_strName;

	public EnemySetting()
	{
		m_nSpriteType = -1;
		m_HitRect = new HPLNetRect();
		m_strName = "";
	}
};

public class MapItem
{
	// Object types; an objects-matrix cell holds a map ID, and its item's object type picks the sprite.
	public const int TYPE_PLAYER = 0;
	public const int TYPE_ENEMY = 1;
	public const int TYPE_EVENT_BOX = 2;
	public const int TYPE_NEUTRAL = 3;
	public const int TYPE_ITEM = 4;

	private int m_nMapID;
	private int m_nObjectType;
	private int m_nType;
	private int[] m_aryParams;

	public MapItem()
	{
		setObjectType(-1);
		setMapID(0);
		setType(-1);
		// Eight parameter slots, each -1 until set; setParam and getParam do no range check, so an
		// index outside 0 to 7 throws IndexOutOfRangeException.
		m_aryParams = new int[8];
		for (int i = 0; i < 8; i++)
			m_aryParams[i] = -1;
	}

	public void setParam(int nIndex, int nValue)
	{
		m_aryParams[nIndex] = nValue;
	}

	public int getParam(int nIndex)
	{
		return m_aryParams[nIndex];
	}

	public int getMapID()
	{
		return m_nMapID;
	}

	public void setMapID(int nID)
	{
		m_nMapID = nID;
	}


	public int getObjectType()
	{
		return m_nObjectType;
	}

	public void setObjectType(int nType)
	{
		m_nObjectType = nType;
	}

	public int getType()
	{
		return m_nType;
	}

	public void setType(int nType)
	{
		m_nType = nType;
	}
};

public class EviProject
{
	public Size m_Size;
	public string m_strTerrainFilePath;
	public string m_strObjectsFilePath;
	public string m_strFilePath;
	public int m_nPlayerStartIndex;
	public EviProject()
	{
		m_Size = new Size(1, 1);
		m_strFilePath = "";
		m_strTerrainFilePath = "";
		m_strObjectsFilePath = "";
		// Starts at -1 until a start index is assigned.
		m_nPlayerStartIndex = -1;
	}
};
