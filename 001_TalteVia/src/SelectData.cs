using System.Collections.Generic;
using System.Windows.Forms;

public class SelectData
{
    private List<int>   m_arySelectedItems;     /*targetdefに表示されているデータのID*/
    public int          m_nCurrentMouseX;       /*最後にマウスがドラッグされたＸ座標*/
    public int          m_nCurrentMouseY;       /*最後にマウスがドラッグされたＹ座標*/
    public int          m_nSelectState;         /*選択状態*/

    public int          m_nSelectStartMouseX;   /*最後にマウスが最初に押された最初のＸ座標*/
    public int          m_nSelectStartMouseY;   /*最後にマウスが最初に押された最初のＹ座標*/
    public int          m_nSelectedEndMouseX;   /*最後にマウスが離されたＸ座標*/
    public int          m_nSelectedEndMouseY;   /*最後にマウスが離されたＹ座標*/

    public SelectData()
    {
        m_arySelectedItems = new List<int>();
        m_nCurrentMouseX = 0;
        m_nCurrentMouseY = 0;
        m_nSelectStartMouseX = 0;
        m_nSelectStartMouseY = 0;
    }

    public List<int>    getSelectedItems()
    {
        List<int>   selectedItems = m_arySelectedItems;
        return selectedItems;
    }

    public void         addSelectedItem(int nMapID)
    {
        m_arySelectedItems.Add(nMapID);
    }

}
