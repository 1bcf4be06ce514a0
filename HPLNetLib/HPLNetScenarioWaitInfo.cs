/**
 * @class HPLNetScenarioWaitInfo
 * @brief タイミング調整情報を保持するクラス
 * */
public partial class HPLNetScenarioWaitInfo
{
	/**
	 * @brief フラグ一覧を1と0で','区切りにする
	 * @return 例: {true,false} は "1,0"
	 * */
	public string getJoinedList(bool[] aryFlags)
	{
		string strRet = "";

		for(int i = 0 ; i < aryFlags.Length ; i++)
		{
			if(i > 0)
			{
				strRet += ",";
			}
			strRet += aryFlags[i] ? "1" : "0";
		}

		return strRet;
	}
}
