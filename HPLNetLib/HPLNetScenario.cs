/*
 * Holds a scenario script as typed records and reads and writes it as a text file. Each
 * HPLNetScenarioItem carries one instance of every info class, and its type number picks which one
 * ToString writes as "KEYWORD,fields" and which one setup fills when it parses such a line back.
 * HPLNetScenarioSet keeps the items of one section in order. HPLNetScenarioManager maps section
 * IDs to sets and to the comment and blank lines that come before each "[ID]" header. load builds
 * new maps and swaps them in only after the whole file parses, and save writes the sections in
 * ascending ID order in the layout load reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


/**
 * @class HPLNetScenarioMusicInfo
 * @brief シナリオ音楽再生情報を管理するクラス
 * */
public class HPLNetScenarioMusicInfo
{
	/* 音楽番号 */
	public int m_nIndex;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioMusicInfo()
	{
		// Starts at -1 rather than 0, so a music item that was never set or parsed is written as
		// "MUSIC,-1".
		m_nIndex = -1;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return 音楽再生情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// One column, which setup reads back from token 1.
		strRet = string.Format("{0}",m_nIndex);
		
		return strRet;
	}
}


/**
 * @class HPLNetScenarioSEInfo
 * @brief シナリオ効果音再生情報を管理するクラス
 * */
public class HPLNetScenarioSEInfo
{
	/* 効果音番号 */
	public int m_nIndex;
	/* シーンが切り替わるまでの待機フレーム数 */
	public int m_nWaitFrameNum;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioSEInfo()
	{
		// Both start at -1, so an unset SE item is written as "SE,-1,-1".
		m_nIndex = -1;
		m_nWaitFrameNum = -1;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return 効果音再生情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// The column order (index, then wait frames) matches the order in which setup reads tokens
		// 1 and 2.
		strRet = string.Format("{0},{1}",m_nIndex,m_nWaitFrameNum);
		
		return strRet;
	}
}
	
	
/**
 * @class HPLNetScenarioBGInfo
 * @brief シナリオ単色背景情報を管理するクラス
 * */
public class HPLNetScenarioBGInfo
{
	/* R値 */
	public int m_nR;
	/* G値 */
	public int m_nG;
	/* B値 */
	public int m_nB;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioBGInfo()
	{
		m_nR = 0;
		m_nG = 0;
		m_nB = 0;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return 単色背景情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// The R, G, B order matches setup's tokens 1 to 3, so the fields survive a save and load
		// unchanged.
		strRet = string.Format("{0},{1},{2}",m_nR,m_nG,m_nB);
		
		return strRet;
	}
}


/**
 * @class HPLNetScenarioBGImageInfo
 * @brief シナリオ背景画像情報を管理するクラス
 * */
public class HPLNetScenarioBGImageInfo
{
	/* 通常画像シーケンス番号 */
	public int m_nNormalSequenceID;
	/* 小型画像シーケンス番号 */
	public int m_nMiniSequenceID;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioBGImageInfo()
	{
		m_nNormalSequenceID = -1;
		m_nMiniSequenceID = -1;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return 背景画像情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// The normal ID comes before the mini ID, in the same order setup reads them.
		strRet = string.Format("{0},{1}",m_nNormalSequenceID,m_nMiniSequenceID);
		
		return strRet;
	}
}

	
/**
 * @class HPLNetScenarioAlphaInfo
 * @brief シナリオα値情報を管理するクラス
 * */
public class HPLNetScenarioAlphaInfo
{
	/* 暗黒度 */
	public int m_nDarkAlpha;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioAlphaInfo()
	{
		m_nDarkAlpha = 0;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return α値情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// One column, which setup reads back from token 1.
		strRet = string.Format("{0}",m_nDarkAlpha);
		
		return strRet;
	}
}
	
/**
 * @class HPLNetScenarioImageInfo
 * @brief シナリオ画像情報を管理するクラス
 * */
public class HPLNetScenarioImageInfo
{
	/* スプライト番号 */
	public int m_nImageSpriteID;
	/* シーケンス番号 */
	public int m_nImageSequenceID;
	/* 表示位置x座標 */
	public int m_nImageLeft;
	/* 表示位置y座標 */
	public int m_nImageTop;
	/* 拡大・縮小率 */
	public float m_fImageRate;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioImageInfo()
	{
		// m_fImageRate is not assigned here, so it keeps the float default of 0 until setup or a
		// caller sets it.
		m_nImageSpriteID = -1;
		m_nImageSequenceID = -1;
		m_nImageLeft =0;
		m_nImageTop = 0;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return 画像情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// Five columns in the order setup reads tokens 1 to 5, with the rate last because it is
		// the only float.
		strRet = string.Format("{0},{1},{2},{3},{4}",m_nImageSpriteID,m_nImageSequenceID,m_nImageLeft,m_nImageTop,m_fImageRate);
		
		return strRet;
	}
}
	
	
/**
 * @class HPLNetScenarioUnlockInfo
 * @brief シナリオ解放情報を管理するクラス
 * */
public class HPLNetScenarioUnlockInfo
{
	/* マップ番号 */
	public int m_nMapIndex;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioUnlockInfo()
	{
		m_nMapIndex = -1;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return 解放情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// One column, read back by setup from token 1.
		strRet = string.Format("{0}",m_nMapIndex);
		
		return strRet;
	}
}

/**
 * @class HPLNetScenarioFadeInfo
 * @brief シナリオフェード情報を保持するクラス
 * */
public class HPLNetScenarioFadeInfo
{
	/* フェードが完了するまでのフレーム数 */
	public int m_nFadeFrameNum;
	/* フェードの方向 */
	public int m_nFadeDirection;
	/* R値 */
	public int m_nR;
	/* G値 */
	public int m_nG;
	/* B値 */
	public int m_nB;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioFadeInfo()
	{
		m_nFadeFrameNum = 0;
		m_nFadeDirection = 0;
		m_nR = 0;
		m_nG = 0;
		m_nB = 0;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return フェード情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// Frame count, direction, then R, G, B, matching setup's tokens 1 to 5.
		strRet = string.Format("{0},{1},{2},{3},{4}"
			,m_nFadeFrameNum
			,m_nFadeDirection
			,m_nR
			,m_nG
			,m_nB
		);
		
		return strRet;
	}
}

/**
 * @class HPLNetScenarioCreateObjectInfo
 * @brief シナリオオブジェクト生成情報を保持するクラス
 * */
public class HPLNetScenarioCreateObjectInfo
{
	/* 生成するオブジェクトの種類 */
	public int m_nObjectType;
	/* 生成するオブジェクトの詳細な種類 */
	public int m_nType;
	/* 生成するオブジェクトの原点x座標 */
	public int m_nCenterX;
	/* 生成するオブジェクトの原点y座標 */
	public int m_nCenterY;
	
	/* 射出角x成分（射出角はオブジェクトが弾以外だったら出現時の移動方向、オブジェクトが弾だったら射出方向を表す） */
	public int m_nVelocityAngleX;
	/* 射出角y成分（射出角はオブジェクトが弾以外だったら出現時の移動方向、オブジェクトが弾だったら射出方向を表す） */
	public int m_nVelocityAngleY;
	
	/* 生成するオブジェクトの中心が座標上のどの位置になるかを指定 */
	public int m_nCenterOption;
	/* 生成したオブジェクトの中心が座標上のどの位置になるかに関するパラメータ */
	public int m_nCenterOptionParam;
	
	/* オブジェクトの種類によって異なるパラメータのリスト */
	public List<int> m_vecOtherParam;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioCreateObjectInfo()
	{
		m_nObjectType = 0;
		m_nType = 0;
		m_nCenterX = 0;
		m_nCenterY = 0;
		m_nVelocityAngleX = 0;
		m_nVelocityAngleY = 0;
		m_nCenterOption = 0;
		m_nCenterOptionParam= 0;
		// Created empty so that ToString and setup's Clear can use the list without a null check.
		m_vecOtherParam = new List<int>();
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return オブジェクト生成情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// The trailing comma after the eighth column separates the fixed columns from the
		// other-parameter list that follows. setup reads the fixed columns from tokens 1 to 8 and
		// the rest from token 9 onward.
		strRet = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},"
			,m_nObjectType
			,m_nType
			,m_nCenterX
			,m_nCenterY
			,m_nVelocityAngleX
			,m_nVelocityAngleY
			,m_nCenterOption
			,m_nCenterOptionParam
		);
		
		strRet += HPLNetLibTool.getJoinedList(m_vecOtherParam,",");
		
		return strRet;
	}
}

/**
 * @class HPLNetScenarioScrollInfo
 * @brief シナリオスクロール情報を保持するクラス
 * */
public class HPLNetScenarioScrollInfo
{
	/* スクロールの種類 */
	public int m_nScrollType;
	/* シーンが終了するまでの待機フレーム数 */
	public int m_nWaitFrameNum;
	/* スクロール先x座標 */
	public int m_nCoordX;
	/* スクロール先y座標 */
	public int m_nCoordY;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioScrollInfo()
	{
		m_nScrollType = 0;
		m_nWaitFrameNum = 0;
		m_nCoordX = 0;
		m_nCoordY = 0;
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return スクロール情報を表す文字列
	 * */
	public override string ToString()
	{
		string strScrollType = null;
		// The type is written as a word rather than a number, and setup maps the word back.
		if(m_nScrollType == 0)
		{
			strScrollType="CONSTANT";
		}
		else
		{
			strScrollType="REDUCE";
		}
		
		string strRet = null;
		strRet = string.Format("{0},{1},{2},{3}"
			,strScrollType
			,m_nWaitFrameNum
			,m_nCoordX
			,m_nCoordY
		);

		return strRet;
	}
}

/**
 * @class HPLNetScenarioObjectManagerObject
 * @brief シナリオオブジェクトマネージャーオブジェクトの情報を保持するクラス
 * */
public class HPLNetScenarioObjectManagerObject
{
	/* オブジェクトの種類 */
	public int m_nObjectType;	
	/* オブジェクトの詳細な種類 */
	public int m_nType;
	
	/* 座標位置x成分 */
	public int m_nCoordX;
	/* 座標位置y成分 */
	public int m_nCoordY;
	
	/* 向き */
	public int m_nFaceDirection;
	
	/* 速度ベクトルx成分 */
	public float m_fVelX;
	
	/* 速度ベクトルy成分 */
	public float m_fVelY;
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioObjectManagerObject()
	{
		m_nObjectType = 0;
		m_nType = 0;
		m_nCoordX = 0;
		m_nCoordY = 0;
		// Face direction alone starts at -1; the velocity floats are not assigned and stay 0.
		m_nFaceDirection = -1;
	}
}

/**
 * @class HPLNetScenarioObjectManagerInfo
 * @brief シナリオオブジェクトマネージャー情報を保持するクラス
 * */
public class HPLNetScenarioObjectManagerInfo
{
	/* オブジェクトマネージャーに対する命令を表す番号 */
	public int m_nObjectManagerType;
	/* シーン終了までの待機フレーム数 */
	public int m_nWaitFrameNum;
	/* オブジェクトマネージャーコマンドオブジェクト*/
	public HPLNetScenarioObjectManagerObject m_Object;
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioObjectManagerInfo()
	{
		m_nObjectManagerType = 0;
		m_nWaitFrameNum = 0;
		m_Object = new HPLNetScenarioObjectManagerObject();
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return オブジェクトマネージャー情報を表す文字列
	 * */
	public override string ToString()
	{
		// Returns an empty string, so the item line written for this type is just
		// "OBJECTMANAGER,".
		string strRet = "";
		
		return strRet;
	}	
}
	
/**
 * @class HPLNetScenarioWaitInfo
 * @brief タイミング調整情報を保持するクラス
 * */
public partial class HPLNetScenarioWaitInfo
{
	/// <summary>
	/// Six flags each; setup reads all the move flags first, then all the AI flags, with any
	/// nonzero integer read as true.
	/// </summary>
	public  bool[] m_aryEnableObjectMove;
	public  bool[] m_aryEnableObjectAI;
	
	public int m_nWaitFrameNum;

	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioWaitInfo()
	{
		m_aryEnableObjectMove = new bool[6];
		m_aryEnableObjectAI   = new bool[6];
		// The bound is taken from the AI array but indexes both arrays, which holds only while
		// both have the same length.
		for(int i = 0 ; i < m_aryEnableObjectAI.Length ; i++)
		{
			m_aryEnableObjectMove[i]=false;
			m_aryEnableObjectAI[i]  =false;
		}
	}
	
	/**
	 * @brief 文字列情報を取得する
	 * @return タイミング調整情報を表す文字列
	 * */
	public override string ToString()
	{
		string strRet = null;
	
		// The order (wait frames, move flags, AI flags) is the order in which setup consumes
		// tokens.
		strRet = string.Format("{0},{1},{2}",m_nWaitFrameNum,getJoinedList(m_aryEnableObjectMove),getJoinedList(m_aryEnableObjectAI));
		
		return strRet;
	}
}

/**
 * @class HPLNetScenarioItem
 * @brief 1行の情報を扱うクラス
 * */
public class HPLNetScenarioItem
{
	/** 
	 * @brief  種類を設定する
	 * @param nType シナリオ情報の種類
	 * */
	public void setType(int nType)
	{
		m_nType=nType;
	}
	
	/** 
	 * @brief  種類を取得する
	 * @result シナリオ情報の種類
	 * */
	public int getType()
	{
		return m_nType;
	}
	
	/* 種類 */
	private int m_nType;
	
	/* トーク情報 */
	public HPLNetScenarioTalkEmotionInfo m_TalkEmotion;
	
	/* マップ情報 */
	public HPLNetScenarioMapInfo m_Map;
	
	/* 音楽再生情報 */
	public HPLNetScenarioMusicInfo m_Music;
	
	
	/* 効果音再生情報 */
	public HPLNetScenarioSEInfo m_SE;
	
	/* 単色背景情報 */
	public HPLNetScenarioBGInfo m_BG;

	/* 背景画像情報 */
	public HPLNetScenarioBGImageInfo m_BGImage;

	/* α値情報 */
	public HPLNetScenarioAlphaInfo  m_Alpha;

	/* 画像情報 */
	public HPLNetScenarioImageInfo m_Image;
	
	/* 解放情報 */
	public HPLNetScenarioUnlockInfo m_Unlock;
	
	/* フェード情報 */
	public HPLNetScenarioFadeInfo m_Fade;
	
	/* オブジェクト生成情報 */
	public HPLNetScenarioCreateObjectInfo m_CreateObject;
	
	/* スクロール情報 */
	public HPLNetScenarioScrollInfo m_Scroll;
	
	/* オブジェクトマネージャー情報 */
	public HPLNetScenarioObjectManagerInfo m_ObjectManager;
	
	/* タイミング調整情報 */
	public HPLNetScenarioWaitInfo  m_Wait;

	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioItem()
	{
		// Every info object is created up front, so every item carries all of them whatever its
		// type. Only the one matching m_nType is written out, and the others keep their
		// constructor defaults.
		m_nType = 0;
		m_TalkEmotion = new HPLNetScenarioTalkEmotionInfo();
		m_Map = new HPLNetScenarioMapInfo();
		m_Music = new HPLNetScenarioMusicInfo();
		m_SE = new HPLNetScenarioSEInfo();
		m_BG = new HPLNetScenarioBGInfo();
		m_BGImage = new HPLNetScenarioBGImageInfo();
		m_Alpha = new HPLNetScenarioAlphaInfo();
		m_Image = new HPLNetScenarioImageInfo();
		m_Unlock = new HPLNetScenarioUnlockInfo();
		m_Fade = new HPLNetScenarioFadeInfo();
		m_CreateObject = new HPLNetScenarioCreateObjectInfo();
		m_Scroll = new HPLNetScenarioScrollInfo();
		m_ObjectManager = new HPLNetScenarioObjectManagerInfo();
		m_Wait = new HPLNetScenarioWaitInfo();
	}

	/* 種類の一覧(値は編集画面の種類コンボのインデックスと同じ) */
	public enum EDataType
	{
		/// <summary>
		/// The numeric values run from 0 to 15 in this order. setup searches for keywords only up
		/// to eWait, so eWait has to remain the last member for every type to be parsed.
		/// </summary>
		eTalk,
		eEmotion,
		eSelect,
		eMap,
		eMusic,
		eSE,
		eBG,
		eBGImage,
		eAlpha,
		eImage,
		eUnlock,
		eFade,
		eCreateObject,
		eScroll,
		eObjectManager,
		eWait
	}

	/**
	 * @brief 種類のキーワードを取得する
	 * @return 種類名から先頭のeを除いて大文字にしたもの。例: eBGImage は "BGIMAGE"
	 * */
	public static string getKeyword(int nType)
	{
		// The keyword comes from the member name, so renaming a member changes the text written to
		// files and the text setup expects. A number outside the enum has no name, so ToString
		// gives its digits, and the first digit is dropped.
		return ((EDataType)nType).ToString().Substring(1).ToUpperInvariant();
	}

	/**
	 * @brief 文字列情報を取得する
	 * @return キーワード、','、種類ごとの情報。例: "MUSIC,3"
	 * */
	public override string ToString()
	{
		string strInfo = "";

		// eTalk and eSelect share the talk format, while eEmotion uses the emotion format; this
		// matches setup, which reads the three emotion columns only for eEmotion. A type outside
		// the enum leaves strInfo empty.
		switch((EDataType)m_nType)
		{
		case EDataType.eTalk:
		case EDataType.eSelect:
			strInfo = m_TalkEmotion.ToTalkString();
			break;
		case EDataType.eEmotion:
			strInfo = m_TalkEmotion.ToEmotionString();
			break;
		case EDataType.eMap:
			strInfo = m_Map.ToString();
			break;
		case EDataType.eMusic:
			strInfo = m_Music.ToString();
			break;
		case EDataType.eSE:
			strInfo = m_SE.ToString();
			break;
		case EDataType.eBG:
			strInfo = m_BG.ToString();
			break;
		case EDataType.eBGImage:
			strInfo = m_BGImage.ToString();
			break;
		case EDataType.eAlpha:
			strInfo = m_Alpha.ToString();
			break;
		case EDataType.eImage:
			strInfo = m_Image.ToString();
			break;
		case EDataType.eUnlock:
			strInfo = m_Unlock.ToString();
			break;
		case EDataType.eFade:
			strInfo = m_Fade.ToString();
			break;
		case EDataType.eCreateObject:
			strInfo = m_CreateObject.ToString();
			break;
		case EDataType.eScroll:
			strInfo = m_Scroll.ToString();
			break;
		case EDataType.eObjectManager:
			strInfo = m_ObjectManager.ToString();
			break;
		case EDataType.eWait:
			strInfo = m_Wait.ToString();
			break;
		}

		// Example: type 6 (eBG) with R=255, G=0, B=0 gives "BG,255,0,0".
		return getKeyword(m_nType) + "," + strInfo;
	}

	/**
	 * @brief 1行の文字列から設定する(ToStringの逆)
	 * @param strLine キーワード、','、種類ごとの情報
	 * 知らないキーワード、足りない列、数値でない列は例外を投げる
	 * */
	public void setup(string strLine)
	{
		string[] aryTok = strLine.Split(',');
		int nType = -1;
		int nIndex = 1;

		// The match is exact and case-sensitive against upper-case keywords, so "music" is
		// rejected. The loop does not break, but the keywords are distinct, so at most one can
		// match.
		for(int i = 0 ; i <= (int)EDataType.eWait ; i++)
		{
			if(getKeyword(i).Equals(aryTok[0]))
			{
				nType = i;
			}
		}
		if(nType < 0)
		{
			throw new Exception(string.Format("Unknown type[{0}]", aryTok[0]));
		}

		// Fields are written into the info object before setType runs, so a throw partway through
		// leaves the item partly filled with its old type unchanged.
		switch((EDataType)nType)
		{
		case EDataType.eTalk:
		case EDataType.eEmotion:
		case EDataType.eSelect:
			m_TalkEmotion.m_Left.m_nSpriteID = Convert.ToInt32(aryTok[1]);
			m_TalkEmotion.m_Left.m_nSequenceID = Convert.ToInt32(aryTok[2]);
			m_TalkEmotion.m_Right.m_nSpriteID = Convert.ToInt32(aryTok[3]);
			m_TalkEmotion.m_Right.m_nSequenceID = Convert.ToInt32(aryTok[4]);
			// For eTalk and eSelect the messages start at token 5; eEmotion moves the start to 8
			// after its three emotion columns.
			nIndex = 5;
			if(nType == (int)EDataType.eEmotion)
			{
				m_TalkEmotion.m_nEmotionSpriteID = Convert.ToInt32(aryTok[5]);
				m_TalkEmotion.m_nEmotionSequenceID = Convert.ToInt32(aryTok[6]);
				m_TalkEmotion.m_nEmotionFaceIndex = Convert.ToInt32(aryTok[7]);
				nIndex = 8;
			}
			// Example: "EMOTION,1,2,3,4,5,6,7,hello" sets the emotion fields to 5, 6, 7 and the
			// messages to ["hello"].
			m_TalkEmotion.m_vecMessages = getRestList(aryTok, nIndex);
			break;
		case EDataType.eMap:
			m_Map.m_nSceneID = Convert.ToInt32(aryTok[1]);
			m_Map.m_nMapIndex = Convert.ToInt32(aryTok[2]);
			m_Map.m_nPlayerPositionIndex = Convert.ToInt32(aryTok[3]);
			break;
		case EDataType.eMusic:
			m_Music.m_nIndex = Convert.ToInt32(aryTok[1]);
			break;
		case EDataType.eSE:
			m_SE.m_nIndex = Convert.ToInt32(aryTok[1]);
			m_SE.m_nWaitFrameNum = Convert.ToInt32(aryTok[2]);
			break;
		case EDataType.eBG:
			m_BG.m_nR = Convert.ToInt32(aryTok[1]);
			m_BG.m_nG = Convert.ToInt32(aryTok[2]);
			m_BG.m_nB = Convert.ToInt32(aryTok[3]);
			break;
		case EDataType.eBGImage:
			m_BGImage.m_nNormalSequenceID = Convert.ToInt32(aryTok[1]);
			m_BGImage.m_nMiniSequenceID = Convert.ToInt32(aryTok[2]);
			break;
		case EDataType.eAlpha:
			m_Alpha.m_nDarkAlpha = Convert.ToInt32(aryTok[1]);
			break;
		case EDataType.eImage:
			m_Image.m_nImageSpriteID = Convert.ToInt32(aryTok[1]);
			m_Image.m_nImageSequenceID = Convert.ToInt32(aryTok[2]);
			m_Image.m_nImageLeft = Convert.ToInt32(aryTok[3]);
			m_Image.m_nImageTop = Convert.ToInt32(aryTok[4]);
			m_Image.m_fImageRate = Convert.ToSingle(aryTok[5]);
			break;
		case EDataType.eUnlock:
			m_Unlock.m_nMapIndex = Convert.ToInt32(aryTok[1]);
			break;
		case EDataType.eFade:
			m_Fade.m_nFadeFrameNum = Convert.ToInt32(aryTok[1]);
			m_Fade.m_nFadeDirection = Convert.ToInt32(aryTok[2]);
			m_Fade.m_nR = Convert.ToInt32(aryTok[3]);
			m_Fade.m_nG = Convert.ToInt32(aryTok[4]);
			m_Fade.m_nB = Convert.ToInt32(aryTok[5]);
			break;
		case EDataType.eCreateObject:
			m_CreateObject.m_nObjectType = Convert.ToInt32(aryTok[1]);
			m_CreateObject.m_nType = Convert.ToInt32(aryTok[2]);
			m_CreateObject.m_nCenterX = Convert.ToInt32(aryTok[3]);
			m_CreateObject.m_nCenterY = Convert.ToInt32(aryTok[4]);
			m_CreateObject.m_nVelocityAngleX = Convert.ToInt32(aryTok[5]);
			m_CreateObject.m_nVelocityAngleY = Convert.ToInt32(aryTok[6]);
			m_CreateObject.m_nCenterOption = Convert.ToInt32(aryTok[7]);
			m_CreateObject.m_nCenterOptionParam = Convert.ToInt32(aryTok[8]);
			// Clearing first keeps a repeated setup on the same item from piling up parameters.
			m_CreateObject.m_vecOtherParam.Clear();
			// Example: "CREATEOBJECT,1,2,3,4,5,6,7,8,10,20" gives other parameters [10,20]; "…,8,"
			// leaves a single empty token, which getRestList turns into an empty list.
			foreach(string strParam in getRestList(aryTok, 9))
			{
				m_CreateObject.m_vecOtherParam.Add(Convert.ToInt32(strParam));
			}
			break;
		case EDataType.eScroll:
			// ToString writes 0 as CONSTANT and any other value as REDUCE, which reads back as 1.
			if(aryTok[1].Equals("CONSTANT"))
			{
				m_Scroll.m_nScrollType = 0;
			}
			else if(aryTok[1].Equals("REDUCE"))
			{
				m_Scroll.m_nScrollType = 1;
			}
			else
			{
				throw new Exception(string.Format("Unknown scroll type[{0}]", aryTok[1]));
			}
			m_Scroll.m_nWaitFrameNum = Convert.ToInt32(aryTok[2]);
			m_Scroll.m_nCoordX = Convert.ToInt32(aryTok[3]);
			m_Scroll.m_nCoordY = Convert.ToInt32(aryTok[4]);
			break;
		case EDataType.eObjectManager:
			// ToString writes no fields for this type, so there is nothing to read.
			break;
		case EDataType.eWait:
			// The line needs 14 tokens: token 1 for wait frames, tokens 2 to 7 for move flags and
			// tokens 8 to 13 for AI flags.
			m_Wait.m_nWaitFrameNum = Convert.ToInt32(aryTok[1]);
			nIndex = 2;
			for(int i = 0 ; i < m_Wait.m_aryEnableObjectMove.Length ; i++)
			{
				m_Wait.m_aryEnableObjectMove[i] = Convert.ToInt32(aryTok[nIndex++]) != 0;
			}
			for(int i = 0 ; i < m_Wait.m_aryEnableObjectAI.Length ; i++)
			{
				m_Wait.m_aryEnableObjectAI[i] = Convert.ToInt32(aryTok[nIndex++]) != 0;
			}
			break;
		}

		// The type is set last, so it changes only when every field has parsed.
		setType(nType);
	}

	/**
	 * @brief nStart以降の列を取得する
	 * @return 列の一覧。ToStringが空の一覧を書いた空の列ひとつだけなら空の一覧
	 * */
	static List<string> getRestList(string[] aryTok, int nStart)
	{
		List<string> vecRet = new List<string>();

		// If nStart is past the end, the loop does not run and the result is empty.
		for(int i = nStart ; i < aryTok.Length ; i++)
		{
			vecRet.Add(aryTok[i]);
		}
		// Example: "TALK,1,2,3,4," splits into six tokens, the last of them empty, so the messages
		// list comes out empty rather than [""].
		if(vecRet.Count == 1 && vecRet[0].Equals(""))
		{
			vecRet.Clear();
		}

		return vecRet;
	}
}

/**
 * @class HPLNetScenarioSet
 * @brief 複数の行をひとかたまりにして扱うクラス
 * */
public class HPLNetScenarioSet
{
	/* item一覧 */
	List<HPLNetScenarioItem> m_vecItems;
	
	/** 
	 * @brief 要素を追加する
	 * @param item 追加するHPLNetScenarioItem
	 * */
	public void add(HPLNetScenarioItem item)
	{
		m_vecItems.Add(item);
	}
	
	/** 
	 * @brief 一つのitemを取得する
	 * @param nIndex 取得するItemのインデックス
	 * @return HPLNetScenarioItem
	 * */
	public HPLNetScenarioItem getItem(int nIndex)
	{
		return m_vecItems[nIndex];
	}
	
	/** 
	 * @brief itemのリスト
	 * @return HPLNetScenarioItemのリスト
	 * */
	public List<HPLNetScenarioItem> getItems()
	{
		// Returns the set's own list, so changes a caller makes to it change the set directly.
		return m_vecItems;
	}
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioSet()
	{
		m_vecItems = new List<HPLNetScenarioItem>();
	}
	
}
	
/**
 * @class HPLNetScenarioManager
 * @brief Setを管理するクラス
 * */
public class HPLNetScenarioManager
{
	/* Set一覧 */
	Dictionary<int , HPLNetScenarioSet> m_mapSets;
	/// <summary>
	/// Keyed by the same IDs as m_mapSets. add, remove and load change both dictionaries together,
	/// and save looks up the comments for every set ID.
	/// </summary>
	Dictionary<int , List<string> > m_mapComments;
	
	/** 
	 * @brief 要素を追加する
	 * @param nID シナリオID
	 * @param set 追加するHPLNetScenarioSet
	 * */
	public void add(int nID, HPLNetScenarioSet set , List<string> comments)
	{
		string msg = null;
		// A duplicate ID is reported and throws before either dictionary changes, so both stay as
		// they were.
		if(m_mapSets.ContainsKey(nID))
		{
			msg = string.Format("ID[{0}] is already registered.",nID);
			MessageBox.Show(msg);
			throw new Exception();
		}

		m_mapSets.Add(nID,set);
		// comments may be null; save skips writing comment lines for such an ID.
		m_mapComments.Add(nID,comments);
	}
	
	/** 
	 * @brief 要素を削除する
	 * @param nID 消去するシナリオID
	 * */
	public void remove(int nID)
	{
		// An unknown ID is ignored.
		if(!m_mapSets.ContainsKey(nID))
		{
			return;
		}
		m_mapSets.Remove(nID);
		m_mapComments.Remove(nID);
	}
	
	/** 
	 * @brief すべての要素を取得する
	 * @result 要素一覧を表すDictionary
	 * */
	public Dictionary<int , HPLNetScenarioSet> getSets()
	{
		// Returns the live dictionary. load clears it before swapping in a new one, so a reference
		// kept from here becomes empty after a load.
		return m_mapSets;
	}
	
	/** 
	 * @brief 指定したIDのHPLNetScenarioSetを取得する
	 * @param nID シナリオID
	 * @result 指定したIDのHPLNetScenarioSet
	 * */
	public HPLNetScenarioSet getSet(int nID)
	{
		if(!m_mapSets.ContainsKey(nID))
		{
			return null;
		}

		return m_mapSets[nID];
	}
	
	/** 
	 * @brief 指定したIDのコメントを取得する
	 * @param nID シナリオID
	 * @result 指定したIDのコメント
	 * */
	public List<string> getComments(int nID)
	{
		if(!m_mapComments.ContainsKey(nID))
		{
			return null;
		}

		return m_mapComments[nID];
	}
	
	
	/**
	 * @brief コンストラクタ
	 * */
	public HPLNetScenarioManager()
	{
		m_mapSets = new Dictionary<int , HPLNetScenarioSet>();
		m_mapComments = new Dictionary<int , List<string> >();
	}
	
	/** 
	 * @brief ファイルから設定する
	 * @param strFilePath ファイルパス
	 * */
	public void load(string strFilePath)
	{
		// A missing file throws before anything changes.
		if(!File.Exists(strFilePath))
		{
			throw new Exception();
		}
		List<string>  vecLines = new List<string>();
		// Lines are read in the GCommon.cpEncode code page, the same one save writes with.
		HPLNetLibTool.loadLinesFromFile(vecLines,strFilePath, GCommon.cpEncode , false );
		
		// IDごとに格納するためのMap
		Dictionary<int , HPLNetScenarioSet> mapSets = new Dictionary<int , HPLNetScenarioSet>();
		Dictionary<int , List<string> > mapComments = new Dictionary<int , List<string> >();
		// nID stays negative until the first header is read, and that is what tells the header
		// branch whether a section is already open.
		int nID=-1;
		HPLNetScenarioSet set = null;

		List<string> setComments = null;
		// Collects the comment and blank lines seen since the last header; the next header hands
		// them to the section it opens. Comment lines between a section's items therefore end up
		// before the following header when saved.
		List<string> vecComments = new List<string>();
		
		for(int i = 0 ; i < vecLines.Count ; i++)
		{
			string str = vecLines[i];
			if(str.StartsWith("["))
			{
				// Example: "[12]" gives Substring(1, 3 - 1) = "12". Text after the last "]" is
				// ignored, and a non-numeric ID throws.
				int nNewID = Convert.ToInt32(str.Substring(1,str.LastIndexOf("]")-1));
				
				// The first header only records its ID and opens its set; nothing is stored yet
				// because lines before it belong to no section. Comment and blank lines before it
				// are still collected and become the first section's comments.
				if(nID < 0)
				{
					nID=nNewID;
					set = new HPLNetScenarioSet();
					setComments = vecComments;
					vecComments = new List<string>();
					continue;
				}

				// A repeated ID in the file makes Dictionary.Add throw. This aborts the load while
				// the manager's own maps are still untouched.
				mapSets.Add(nID , set);
				mapComments.Add(nID , setComments);
				setComments=vecComments;
				nID=nNewID;
				set = new HPLNetScenarioSet();
				vecComments = new List<string>();
				continue;
			}

			// Trim makes whitespace-only lines count as blank; they are kept exactly as read, so
			// save writes them back.
			if(str.Trim().Equals("")
			|| HPLNetLibTool.isCommentLine(str)
			)
			{
				vecComments.Add(str);
				continue;
			}

			// set stays null until the first header, so a script line before any header belongs
			// to no section and fails the load.
			if(set == null)
			{
				
				MessageBox.Show("No id");
				throw new Exception();
			}

			// A parse error in setup escapes from load, which also leaves the existing maps in
			// place.
			HPLNetScenarioItem item = new HPLNetScenarioItem();
			item.setup(str);
			
			set.add(item);
		}
		// 最後
		if(nID >= 0)
		{
			// If the file has no header, nothing is stored, and the manager ends up with empty
			// maps.
			mapSets.Add(nID , set);
			mapComments.Add(nID , setComments);
		}

		// 成功したら格納する
		m_mapSets.Clear();
		// The old dictionary is emptied before it is replaced, so callers holding it from getSets
		// see it empty rather than stale.
		m_mapSets = mapSets;
		
		m_mapComments.Clear();
		m_mapComments = mapComments;
		
	}
	
	/** 
	 * @brief ファイルに保存する(loadが読む形)
	 * @param strFilePath ファイルパス
	 * IDの小さい順に、コメント行と空行、[ID]、各itemの行を書く
	 * */
	public void save(string strFilePath)
	{
		// The keys are copied and sorted, so the output order does not depend on dictionary order.
		List<int> vecIDs = new List<int>(m_mapSets.Keys);
		vecIDs.Sort();

		// The second argument, false, overwrites an existing file instead of appending to it.
		using(StreamWriter writer = new StreamWriter(strFilePath, false, System.Text.Encoding.GetEncoding(GCommon.cpEncode)))
		{
			foreach(int nID in vecIDs)
			{
				// The indexer needs a comments entry for every set ID, which add and load both
				// provide. A null entry means no comment lines.
				if(m_mapComments[nID] != null)
				{
					foreach(string strComment in m_mapComments[nID])
					{
						writer.WriteLine(strComment);
					}
				}
				// The header comes after its comments because load attaches the comment lines
				// before a header to that header's section.
				writer.WriteLine(string.Format("[{0}]", nID));
				foreach(HPLNetScenarioItem item in m_mapSets[nID].getItems())
				{
					// Each line is the item's ToString form, which setup parses back.
					writer.WriteLine(item.ToString());
				}
			}
		}
	}
	
	/** 
	 * @brief 指定したIDのHPLNetScenarioSetが存在するか調べる
	 * @param nID シナリオID
	 * @result 存在すればtrue
	 * */
	public bool containsSet(int nID)
	{
		// A set stored as null through add reports false here, the same as an ID that is absent.
		if(getSet(nID)==null)
		{
			return false;
		}
		return true;
	}
}
