/*
 * Keeps selected map IDs in insertion order, plus the last mouse-release point; getSelectedItems
 * returns the same list instance that addSelectedItem appends to.
 */
using System.Collections.Generic;
using System.Windows.Forms;

public partial class SelectData
{
    private List<int>   m_arySelectedItems;     /*targetdefに表示されているデータのID*/

    public int          m_nSelectedEndMouseX;   /*最後にマウスが離されたＸ座標*/
    public int          m_nSelectedEndMouseY;   /*最後にマウスが離されたＹ座標*/

    public List<int>    getSelectedItems()
    {
        return m_arySelectedItems;
    }

    public void         addSelectedItem(int nMapID)
    {
        // A repeated ID is appended again rather than merged.
        m_arySelectedItems.Add(nMapID);
    }

}
