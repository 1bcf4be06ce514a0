/*
 * Builds comma-separated text records for scenario talk and emotion entries and for scenario map
 * positions. The emotion info holds two stand slots, an emotion sprite/sequence/face triple and a
 * message list. Its two output methods share the same stand prefix and message suffix, and differ
 * only in whether the emotion triple sits between them.
 */
using System.Collections.Generic;

public class HPLNetScenarioTalkEmotionInfo
{
    #region Initialize

    public HPLNetScenarioTalkEmotionInfo()
    {
        // -1 marks sprite and sequence as unset, while the face index starts at 0.
        m_nEmotionSpriteID = -1;
        m_nEmotionSequenceID = -1;
        m_nEmotionFaceIndex = 0;

        m_Left = new HPLNetStandInfo();
        m_Right = new HPLNetStandInfo();

        m_vecMessages = new List<string>();
    }

    #endregion

    #region Methods

    public string getMessageStrings()
    {
        string strMsg = null;

        strMsg = HPLNetLibTool.getJoinedList(m_vecMessages, ",");

        return strMsg;
    }

    public string getStandString()
    {
        string strStand = null;

        // The stand prefix is always four fields, left then right, each as sprite then sequence,
        // e.g. 3,1,5,2.
        strStand = string.Format("{0},{1},{2},{3}", m_Left.m_nSpriteID, m_Left.m_nSequenceID,
            m_Right.m_nSpriteID, m_Right.m_nSequenceID);

        return strStand;
    }



    public string ToTalkString()
    {
        string strRet = null;

        strRet = getStandString() + "," + getMessageStrings();

        return strRet;
    }

    public string ToEmotionString()
    {
        string strRet = null;

        // This format ends with its own comma, so the messages follow the face index directly:
        // stand 1,2,3,4, emotion 7,0,2 and messages a,b give 1,2,3,4,7,0,2,a,b.
        strRet = getStandString() + "," +
            string.Format("{0},{1},{2},", m_nEmotionSpriteID, m_nEmotionSequenceID, m_nEmotionFaceIndex) +
            getMessageStrings();

        return strRet;
    }

    #endregion

    #region Variables

	public HPLNetStandInfo m_Left;
	public HPLNetStandInfo m_Right;

	public int m_nEmotionSpriteID;
	public int m_nEmotionSequenceID;
	public int m_nEmotionFaceIndex;

	public List<string> m_vecMessages;

    #endregion
}

public class HPLNetScenarioMapInfo
{
    #region Variables

	public int m_nSceneID;
	public int m_nMapIndex;
	public int m_nPlayerPositionIndex;

    #endregion
	
	#region Initialize

    public HPLNetScenarioMapInfo()
	{
		m_nSceneID = -1;
		m_nMapIndex = -1;
		m_nPlayerPositionIndex = -1;
	}

	#endregion

    #region Methods
    public override string ToString()
    {
        string strRet = null;

        // The fields go in the order scene, map, player position, so a fresh instance yields
        // -1,-1,-1.
        strRet = string.Format("{0},{1},{2}", m_nSceneID, m_nMapIndex, m_nPlayerPositionIndex);

        return strRet;
    }
    #endregion
}
