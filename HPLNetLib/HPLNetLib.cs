/*
 * Shared helpers for an editor that works on integer grids, motion data and event boxes.
 * HPLNetMatrix stores a grid as a list of rows but is addressed as (column, row). SelectData and
 * UndoData each copy a rectangle out of such a grid into a matrix of their own, and
 * UndoDataManager keeps those snapshots in a bounded LinkedList that is read from its newest end.
 * HPLNetMotionManager reads a chain of text files into a tree of sprites, sequences, frames and
 * objects, whose clone methods copy the whole subtree. HPLNetEventBoxManager loads and saves event
 * boxes as lines of five comma-separated integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetMatrix
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    List<List<int>> m_Data;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ(二重リストから初期化)
    public HPLNetMatrix(List<List<int>> aryMat)
    {
        // Each value is copied into a newly created row list, so later changes to aryMat do not
        // reach this matrix. Rows keep their own lengths, but getColumnNum looks only at the first
        // one.
        List<int> aryLine = null;

        // 初期化
        m_Data = new List<List<int>>();

        // 代入
        for (int y = 0; y < aryMat.Count; y++)
        {
            aryLine = new List<int>();

            for (int x = 0; x < aryMat[y].Count; x++)
            {
                aryLine.Add(aryMat[y][x]);

            }
            m_Data.Add(aryLine);
        }
    }
    //! コンストラクタ
    public HPLNetMatrix(int nColumnNum, int nRowNum)
    {
        // The arguments are column count then row count, while storage is a list of rows. For
        // example, (3, 2) builds 2 rows of 3 zeros. A zero or negative row count leaves m_Data
        // with no rows.
        int x, y;
        List<int> aryLine = null;

        // 初期化
        m_Data = new List<List<int>>();

        //生成
        for (y = 0; y < nRowNum; y++)
        {
            aryLine = new List<int>();
            for (x = 0; x < nColumnNum; x++)
            {
                aryLine.Add(0);
            }

            m_Data.Add(aryLine);
        }
    }
    //! 取得
    public int get(int nColumn, int nRow)
    {
        // The row index selects the list and the column index selects the element, which is the
        // reverse of the argument order. An index out of range throws from List.
        return m_Data[nRow][nColumn];
    }
    //! 代入
    public void set(int nColumn, int nRow, int nData)
    {
        m_Data[nRow][nColumn] = nData;
    }
    //! 列数取得
    public int getColumnNum()
    {
        // Only the first row is read, so with no rows this throws ArgumentOutOfRangeException.
        return m_Data[0].Count;
    }
    //! 行数取得
    public int getRowNum()
    {
        return m_Data.Count;
    }
    //! リサイズ
    public void resize(int nNewColumNum, int nNewRowNum)
    {
        // A new grid is built and then swapped in. Cells inside both the old and the new size keep
        // their values, and the rest become 0. For example, a 2x2 grid resized to (3, 1) keeps row
        // 0 as its two values followed by 0, and row 1 is dropped.
        int x, y;
        List<int> aryLine = null;

        List<List<int>> aryData = null;

        aryLine = null;

        // 初期化
        aryData = new List<List<int>>();

        // 代入
        for (y = 0; y < nNewRowNum; y++)
        {
            aryLine = new List<int>();
            for (x = 0; x < nNewColumNum; x++)
            {
                int nData = 0;

                // getRowNum, getColumnNum and get still read the old m_Data here. The row test
                // comes first, so an empty old grid never reaches getColumnNum.
                if ((y < getRowNum()) && (x < getColumnNum()))
                {
                    nData = get(x, y);
                }

                aryLine.Add(nData);
            }
            aryData.Add(aryLine);
        }

        // The swap must come after the loop, because the loop reads the old data through get.
        m_Data = aryData;
    }
    //! 初期化
    public void zero()
    {
        fill(0);
    }
    //! 要素に代入
    public void fill(int nNum)
    {
        // Rows are changed in place through their list references, so the row count and the length
        // of each row stay the same. zero is this method with 0.
        int x;
        List<int> aryLine = null;

        // 一行ずつ処理
        foreach (List<int> aryList in m_Data)
        {
            aryLine = aryList;

            // 行ベクトル初期化
            for (x = 0; x < aryLine.Count; x++)
            {
                aryLine[x] = nNum;
            }
        }
    }
    //! 座標が有効かどうか
    public bool isValid(int nCoordX, int nCoordY)
    {
        // A coordinate is valid when 0 <= x < column count and 0 <= y < row count. For example, on
        // a 3x2 grid (2, 1) is valid and (3, 0) is not.
        bool bRet = false;

        if (nCoordX < 0 || nCoordX >= getColumnNum() || nCoordY < 0 || nCoordY >= getRowNum())
        {
            bRet = false;
        }
        else
        {
            bRet = true;
        }

        return bRet;
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public partial class SelectData
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    int m_nSelectState;

    /// <summary>
    /// These are used directly as column and row indices into the matrix passed to endSelect.
    /// unselect(true) sets both start values to -1, but it never resets the end values.
    /// </summary>
    int m_nSelectStartMouseX;
    int m_nSelectStartMouseY;
    int m_nSelectEndMouseX;
    int m_nSelectEndMouseY;

    /// <summary>
    /// endSelect writes into this matrix without resizing it. Before that call, the caller must use
    /// createMatrix with at least (endX - startX + 1, endY - startY + 1) cells.
    /// </summary>
    public HPLNetMatrix m_SelectedIDMatrix;

    /// <summary>
    /// Only unselect(true) writes these here, setting them to -1. Since the fields are public,
    /// outside code may set them too.
    /// </summary>
    public int m_nCurrentMouseX;
    public int m_nCurrentMouseY;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! 取得
    public int getSelectState()
    {
        // The state is 0 after unselect, 1 after startSelect and 2 after endSelect.
        return (m_nSelectState);
    }
    public int getSelectStartMouseX()
    {
        return (m_nSelectStartMouseX);
    }
    public int getSelectStartMouseY()
    {
        return (m_nSelectStartMouseY);
    }
    public int getSelectEndMouseX()
    {
        return (m_nSelectEndMouseX);
    }
    public int getSelectEndMouseY()
    {
        return (m_nSelectEndMouseY);
    }
    //! コンストラクタ
    public SelectData()
    {
        // 初期化
        m_arySelectedItems = new List<int>();
        // This is a 1x1 placeholder until createMatrix sizes it for a real selection.
        m_SelectedIDMatrix = new HPLNetMatrix(1, 1);

        // 非選択状態で開始
        unselect(true);
    }
    //! 選択開始
    public int startSelect(int nMouseCoordX, int nMouseCoordY)
    {
        //メモ:選択開始へ移る
        m_nSelectState = 1;
        // Only the start point and the state are recorded. The end point and the copied values
        // stay as they were until endSelect. The return value is always 0.
        m_nSelectStartMouseX = nMouseCoordX;
        m_nSelectStartMouseY = nMouseCoordY;

        return(0);
    }
    //! 非選択状態に遷移する
    public int unselect(bool bIsResetMousePositions)
    {
        //メモ:非選択状態へ移る
        if (bIsResetMousePositions)
        {
            // Passing false keeps the previous coordinates and only moves the state back to 0.
            m_nCurrentMouseX = -1;
            m_nCurrentMouseY = -1;
            m_nSelectStartMouseX = -1;
            m_nSelectStartMouseY = -1;
        }
        m_nSelectState = 0;

        return (0);
    }
    //! 終了する
    public int endSelect(int nMouseCoordX, int nMouseCoordY, HPLNetMatrix matrix)
    {
        // The end point is stored first, so that checkTopLeft can order both pairs before the
        // copy. For example, start (5,3) and end (2,1) become start (2,1) and end (5,3), provided
        // GCommon.swap exchanges the pair. Then matrix cells x 2..5, y 1..3 land at 0..3, 0..2.
        m_nSelectEndMouseX = nMouseCoordX;
        m_nSelectEndMouseY = nMouseCoordY;

        m_nSelectState = 2;

        // The ordering must happen before the loops. If start were greater than end, the inclusive
        // loops would run zero times and nothing would be copied.
        checkTopLeft();

        // 選択範囲内のIDを保持する
        if (matrix != null)
        {
            int nMatY, nMatX;

            // Both bounds are inclusive, so a selection where start equals end copies one cell.
            // The source is read at absolute coordinates and written at coordinates relative to
            // the start.
            for (int y = m_nSelectStartMouseY; y <= m_nSelectEndMouseY; y++)
            {
                nMatY = y - m_nSelectStartMouseY;
                for (int x = m_nSelectStartMouseX; x <= m_nSelectEndMouseX; x++)
                {
                    nMatX = x - m_nSelectStartMouseX;
                    m_SelectedIDMatrix.set(nMatX, nMatY, matrix.get(x, y));
                }
            }
        }

        return (0);
    }
    //! 選択行列を生成する
    public void createMatrix(int nWidth, int nHeight)
    {
        // Any existing matrix is dropped through freeMatrix before a new zero-filled one of nWidth
        // columns by nHeight rows replaces it.
        if (m_SelectedIDMatrix != null)
        {
            freeMatrix();
        }

        m_SelectedIDMatrix = new HPLNetMatrix(nWidth, nHeight);
    }
    //! 行列を解放する
    public void freeMatrix()
    {
        // After this call m_SelectedIDMatrix is null. An endSelect with a non-null source would
        // then throw NullReferenceException until createMatrix runs again.
        m_SelectedIDMatrix = null;
    }
    //! マウス座標の値の大小関係が正しくなるようにする
    public int checkTopLeft()
    {
        // Bit 0 of the result means the X pair was passed to GCommon.swap, and bit 1 means the Y
        // pair was. For example, start (5,4) with end (1,2) gives 3, and an already ordered pair
        // gives 0.
        int nRet = 0;

        if (m_nSelectStartMouseX > m_nSelectEndMouseX)
        {
            GCommon.swap(ref m_nSelectStartMouseX, ref m_nSelectEndMouseX);
            nRet |= 1;
        }
        if (m_nSelectStartMouseY > m_nSelectEndMouseY)
        {
            GCommon.swap(ref m_nSelectStartMouseY, ref m_nSelectEndMouseY);
            nRet |= 1 << 1;
        }

        return (nRet);
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class UndoData
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    // 記録データ
    public HPLNetMatrix m_matUseMatrix; // データが記述されている部分が1
    /// <summary>
    /// m_matData holds the cell values as they were before the change, copied by copyToData.
    /// m_nLayerType is only defaulted to 0 here; nothing in this class reads it.
    /// </summary>
    public HPLNetMatrix m_matData;
    public int m_nLayerType;

    // 記録元
    int m_nStartCoordX;
    /// <summary>
    /// This corner says where in the source grid the saved block came from. Element (x, y) of
    /// m_matData belongs at (startX + x, startY + y).
    /// </summary>
    int m_nStartCoordY;
    
    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! 記録元取得
    public int getStartCoordX()
    {
        return (m_nStartCoordX);
    }
    public int getStartCoordY()
    {
        return (m_nStartCoordY);
    }
    //! コンストラクタ
    public UndoData()
    {
        // データ無しで初期化
        m_matData = null;
        m_matUseMatrix = null;
        m_nStartCoordX = 0;
        m_nStartCoordY = 0;
        m_nLayerType = 0;
    }
    //! save from source matrix
    public void copyToData(HPLNetMatrix matSrcMatrix, int nSrcStartCoordX, int nSrcStartCoordY, int nSrcEndCoordX, int nSrcEndCoordY)
    {
        // 生成
        m_matUseMatrix = new HPLNetMatrix(nSrcEndCoordX - nSrcStartCoordX + 1, nSrcEndCoordY - nSrcStartCoordY + 1);
        // Both end coordinates are inclusive. For example, start (2,3) with end (4,3) gives 3
        // columns and 1 row. If end Y is less than start Y, the row count is zero or less, and
        // getColumnNum on the new matrix throws because there is no first row.
        m_matData = new HPLNetMatrix(m_matUseMatrix.getColumnNum(), m_matUseMatrix.getRowNum());

        // 全要素を1にする
        m_matUseMatrix.fill(1);

        // 左上の座標をコピー
        m_nStartCoordX = nSrcStartCoordX;
        // The corner is stored so that getStartCoordX/Y can place the saved values back later.
        m_nStartCoordY = nSrcStartCoordY;

        // 変更前の値を入れる
        for (int y = 0; y < m_matData.getRowNum(); y++)
        {
            for (int x = 0; x < m_matData.getColumnNum(); x++)
            {
                // The source is read at the offset corner, so matSrcMatrix must cover the whole
                // inclusive rectangle or get throws.
                m_matData.set(x, y, matSrcMatrix.get(nSrcStartCoordX + x, nSrcStartCoordY + y));
            }
        }
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
/// <remarks>
/// UndoDataManagerクラス
/// UndoDataをまとめて保持・管理するもの。
/// </remarks>
public class UndoDataManager
{
    // 変更記録
    LinkedList<UndoData> m_vecUndoData;

    /// <summary>
    /// The constructor sets the limit to 100, and setMaxDataNum can change it afterwards.
    /// </summary>
    private int m_nMaxDataNum;
    //! m_nMaxDataNumを取得する。
    int getMaxDataNum()
    {
        // This is private, so outside code can set the limit but cannot read it.
        return (m_nMaxDataNum);
    }
    //! m_nMaxDataNumを設定する
    public void setMaxDataNum(int nMax)
    {
        m_nMaxDataNum = nMax;
    }
    //! コンストラクタ
    public UndoDataManager()
    {
        // LinkedList初期化
        m_vecUndoData = new LinkedList<UndoData>();

        // 最大記録数を初期化
        setMaxDataNum(100);
    }
    //! UndoDataを追加 (最大記録数超えたら、最古のUndoを破棄する)
    public void add(UndoData data)
    {
        // 古いデータがあれば最も古いデータを破棄
        if (m_vecUndoData.Count >= getMaxDataNum())
        {
            // With the default limit of 100, adding the 101st entry drops the oldest one first.
            // Only one entry is removed per add, so lowering the limit below the current count
            // does not shrink the list at once. With a limit of 0 and an empty list, RemoveFirst
            // throws InvalidOperationException.
            m_vecUndoData.RemoveFirst();
        }

        //後ろへ追加
        m_vecUndoData.AddLast(data);
    }
    //! 末尾から取得する
    public UndoData get(bool bIsRemove)
    {
        // The newest entry is returned. With bIsRemove true it is also popped, so repeated calls
        // walk back through the history like a stack. On an empty list, Last is null and reading
        // Value throws NullReferenceException.
        UndoData dataRet = null;

        // 取得
        dataRet = m_vecUndoData.Last.Value;
        if (bIsRemove)
        {
            // 最後尾から取得してから、末尾からその要素を削除
            m_vecUndoData.RemoveLast();
        }

        return dataRet;
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
/// <remarks>
/// 文字列操作
/// </remarks>
public partial class HPLNetLibTool
{
    /// <summary>
    /// 文字列の分割を、一文字で行ない、空白の要素は空にする関数
    /// </summary>
    /// <param name="aryResult">分割結果を格納する</param>
    /// <param name="str">分割するかもしれない文字列</param>
    /// <param name="cSeparator">分割する際の区切り文字</param>
    public static void splitAndRemoveEmpty(List<string> aryResult, string str, sbyte cSeparator)
    {
        // The sbyte is cast to char to form the single separator. Pieces are appended to aryResult
        // without clearing it first. For example, "a,,b," with ',' adds "a" and "b".
        string[] arySplit = null;
        string strSplitted = null;
        char[] arySeparators = new char[1] { (char)(cSeparator) };
        arySplit = str.Split(arySeparators);

        foreach (string strPiece in arySplit)
        {
            strSplitted = strPiece;

            if (strSplitted.Equals(string.Empty))
            {
                continue;
            }

            aryResult.Add(strSplitted);
        }
    }
    /// <summary>
    /// 文字列の分割を、文字列で行なう関数
    /// </summary>
    public static void splitByString(List<string> aryResult, string str, string strSeparator)
    {
        // The scan skips a separator found right at the current position, so neighbouring
        // separators yield no empty pieces. For example, "a--b----c" with "--" gives "a", "b",
        // "c". A trailing separator adds nothing, and an empty str adds nothing.
        int nPos, nSeparatorLen;
        nSeparatorLen = strSeparator.Length;
        for (int i = 0; i < str.Length;)
        {
            nPos = str.IndexOf(strSeparator, i);
            if (nPos < 0)
            {
                aryResult.Add(str.Substring(i));
                break;
            }

            if (nPos == i)
            {
                i = nPos + nSeparatorLen;
                continue;
            }

            aryResult.Add(str.Substring(i, nPos - i));
            i = nPos + nSeparatorLen;
        }
    }

    /// <summary>
    /// CSVをintの行列ひとつにするやつ
    /// </summary>
    public static HPLNetMatrix loadCSVToMatrix(string strFilePath, string strEncoding)
    {
        // Each line returned by loadLinesFromFile becomes one row. Rows may have different
        // lengths, and the matrix keeps those lengths.
        List<List<int>> aryMat = new List<List<int>>();
        List<string> aryLines;

        aryLines = new List<string>();
        HPLNetLibTool.loadLinesFromFile(aryLines, strFilePath, strEncoding,true);

        for (int i = 0; i < aryLines.Count; i++)
        {
            // 行を取得して分割
            List<int> aryLine = new List<int>();

            // A field ends at either separator character, so the two can be mixed within a line.
            char[] arySeparators = new char[2] {',', '✐'};

            string[] aryFields = aryLines[i].Split(arySeparators);
            for (int j = 0; j < aryFields.Length; j++)
            {
                // Convert.ToInt32 throws FormatException for an empty or non-numeric field. That
                // includes the empty field left by a trailing separator, and the exception ends
                // the load.
                aryLine.Add(Convert.ToInt32(aryFields[j]));
            }
            aryMat.Add(aryLine);
        }

        HPLNetMatrix matRet = new HPLNetMatrix(aryMat);

        return matRet;
    }

    //! 点が矩形の中にあるかどうか判定する(中心ベース)
    public static bool isPointInRectCenter(int nX, int nY, int nCenterX, int nCenterY, int nWidth, int nHeight)
    {
        // The range is half-open and uses integer halves of the size. For example, center 10 with
        // width 5 gives 5/2 = 2, so x must be in [8, 12), which is 4 columns. An odd width
        // therefore covers one column less than its value.
        bool bRet = false;

        if (nX >= (nCenterX - (nWidth / 2)) && nX < (nCenterX + (nWidth / 2)) &&
            nY >= (nCenterY - (nHeight / 2)) && nY < (nCenterY + (nHeight / 2))
            )
        {
            bRet = true;
        }
        else
        {
            bRet = false;
        }

        return bRet;
    }
    //! 点が矩形の中にあるかどうか判定する(左上座標・幅・高さベース)
    public static bool isPointInRectTopLeft(int nX, int nY, int nLeft, int nTop, int nWidth, int nHeight)
    {
        // This is also half-open. For example, left 0 with width 4 accepts x from 0 to 3.
        return (nX >= nLeft && nX < (nLeft + nWidth) && nY >= nTop && nY < (nTop + nHeight));
    }
    //! array要素を結合
    public static string getJoinedList(List<string> vecList, string strSeparator)
    {
        // The separator goes only between items. For example, ["a","b"] with "," gives "a,b", and
        // an empty list gives "".
        string strRet = null;

        strRet = "";
        for (int i = 0; i < vecList.Count; i++)
        {
            if (i > 0)
            {
                strRet += strSeparator;
            }

            strRet += vecList[i];
        }

        return (strRet);
    }
    //! array要素を結合
    public static string getJoinedList(List<int> vecList, string strSeparator)
    {
        // This is the same join for integers, each formatted by Convert.ToString. For example,
        // [1,20] with "-" gives "1-20".
        string strRet = null;

        strRet = "";
        for (int i = 0; i < vecList.Count; i++)
        {
            if (i > 0)
            {
                strRet += strSeparator;
            }

            strRet += Convert.ToString(vecList[i]);
        }

        return (strRet);
    }
    /// <summary>
    /// 任意の進数の文字列を得る。
    /// </summary>
    /// <param name="nDigit">進数。2以上をサポートしている。</param>
    public static string getDigitString(int nOrigin, int nDigit)
    {
        // Remainders are appended as they are produced, so the least significant digit comes
        // first. For example, 6 in base 2 gives 0, 1, 1, which is "011". A value of zero or less
        // gives "". A digit of 10 or more is written as its decimal number, so 11 in base 16 gives
        // "11".
        int nValue;
        string strRet = null;

        if (nDigit < 2)
        {
            string strMessage = string.Format("Invalid digit[{0}]. Digit must be over 1", nDigit);
            throw new Exception(strMessage);
        }

        strRet = "";
        nValue = nOrigin;
        while (nValue > 0)
        {
            strRet += Convert.ToString(nValue % nDigit);
            nValue /= nDigit;

        }

        return strRet;
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
/// <remarks>
/// リストボックスに関する制御
/// </remarks>
public class HPLNetListBoxTool
{
    //! リストに挿入する(挿入後のインデックスを返す)
    public static int insertItem(ListBox listBox, int nIndex, string strItem)
    {
        // The index is clamped to the range 0 to Count, and the index actually used is returned.
        // For example, index 10 on a list of 3 items inserts at 3 and returns 3.
        if (nIndex < 0)
        {
            nIndex = 0;
        }
        if (nIndex > listBox.Items.Count)
        {
            nIndex = listBox.Items.Count;
        }

        listBox.Items.Insert(nIndex, strItem);

        return (nIndex);
    }
    //! リストから削除する
    public static void deleteItem(ListBox listBox, int nIndex)
    {
        // Any index outside 0 to Count-1 throws a plain Exception with no message.
        if (nIndex < 0 || nIndex >= listBox.Items.Count)
        {
            throw new Exception();
        }

        listBox.Items.RemoveAt(nIndex);
    }
    //! リストを移動する
    public static void moveItem(ListBox listBox, int nIndex, int nDelta)
    {
        int nNewIndex;
        string strItem = null;

        // The target may equal Count, meaning the end of the list. The item ends up just before
        // the element that was at nIndex + nDelta. For example, in A,B,C moving index 0 by +2
        // gives B,A,C, and moving index 2 by -1 gives A,C,B.
        if (nIndex < 0
            || nIndex >= listBox.Items.Count
            || nIndex + nDelta < 0
            || nIndex + nDelta > listBox.Items.Count)
        {
            throw new Exception();
        }

        // The item is read before deletion because the deletion shifts the indices. The cast
        // throws InvalidCastException if the item is not a string.
        strItem = (string)listBox.Items[nIndex];
        deleteItem(listBox, nIndex);

        nNewIndex = nIndex + nDelta;
        if (nDelta > 0)
        {
            nNewIndex--; //移動情報が削除するものと挿入するもので干渉してなくなるため
        }

        insertItem(listBox, nNewIndex, strItem);
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetMotionObject : IDisposable
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    public int m_nParent;

    /// <summary>
    /// Parent, sprite type, sequence ID and frame index default to -1. Scale defaults to 100, and
    /// the other values default to 0.
    /// </summary>
    public int m_nCenterX;
    public int m_nCenterY;

    public int m_nRotateCenterX;
    public int m_nRotateCenterY;
    public int m_nRotateDegree;

    public int m_nSpriteType; //スプライト周りはIDだが、管理方法だけ変えておこう

    public int m_nSequenceID;
    public int m_nFrameIndex;

    public int m_nScaleX;
    public int m_nScaleY;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ
    public HPLNetMotionObject()
    {
        m_nParent = -1;
        m_nCenterX = 0;
        m_nCenterY = 0;
        m_nRotateCenterX = 0;
        m_nRotateCenterY = 0;
        m_nRotateDegree = 0;
        m_nSpriteType = -1;
        m_nSequenceID = -1;
        m_nFrameIndex = -1;
        m_nScaleX = 100; //ひとまず100
        m_nScaleY = 100; //ひとまず100
    }
    //! 解放する
    private void free()
    {

    }
    //! クローン
    public HPLNetMotionObject clone()
    {
        // All eleven fields are copied into a new object, so a field added to this class must also
        // be added here, or clones will carry its default.
        HPLNetMotionObject objDest = null;

        objDest = new HPLNetMotionObject();

        objDest.m_nCenterX = this.m_nCenterX;
        objDest.m_nCenterY = this.m_nCenterY;
        objDest.m_nFrameIndex = this.m_nFrameIndex;
        objDest.m_nParent = this.m_nParent;
        objDest.m_nRotateCenterX = this.m_nRotateCenterX;
        objDest.m_nRotateCenterY = this.m_nRotateCenterY;
        objDest.m_nRotateDegree = this.m_nRotateDegree;
        objDest.m_nScaleX = this.m_nScaleX;
        objDest.m_nScaleY = this.m_nScaleY;
        objDest.m_nSequenceID = this.m_nSequenceID;
        objDest.m_nSpriteType = this.m_nSpriteType;

        return objDest;
    }
    #region IDisposable メンバ
    /// <summary>
    /// This is the standard dispose pattern. Only the managed branch calls free, and free has an
    /// empty body, so disposing does not change any field.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Dispose all managed resources  
            free();
        }
    }
    // This code added to correctly implement the disposable pattern.  
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.  
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetMotionFrame : IDisposable
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    List<HPLNetMotionObject> m_aryObjects;
    /// <summary>
    /// clone copies this value, and it defaults to 0.
    /// </summary>
    public int m_nWaitFrameNum;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ
    public HPLNetMotionFrame()
    {
        m_aryObjects = new List<HPLNetMotionObject>();
        m_nWaitFrameNum = 0;
    }
    //! 解放する
    private void free()
    {

    }
    //! 取得
    public int getObjectCount()
    {
        return m_aryObjects.Count;
    }
    //! 後ろに追加し、インデックスを返す。
    public int add(HPLNetMotionObject obj)
    {
        m_aryObjects.Add(obj);

        // The returned index is the new object's position. For example, the first add returns 0.
        return (getObjectCount() - 1);
    }
    //! 取得
    public HPLNetMotionObject get(int nIndex)
    {
        return (m_aryObjects[nIndex]);
    }
    //! クローン
    public HPLNetMotionFrame clone()
    {
        // Each object is copied with its own clone, so changing the copy never changes this
        // frame's objects.
        HPLNetMotionFrame frameDest = null;

        frameDest = new HPLNetMotionFrame();

        for (int i = 0; i < this.getObjectCount(); i++)
        {
            frameDest.add(this.get(i).clone());
        }

        frameDest.m_nWaitFrameNum = this.m_nWaitFrameNum;

        return frameDest;
    }

    #region IDisposable メンバ
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Dispose all managed resources  
            free();
        }
    }
    // This code added to correctly implement the disposable pattern.  
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.  
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}

/// <summary>
/// Base of the sequences: holds how many times a sequence loops.
/// </summary>
public class HPLNetSequence
{
    /// <summary>
    /// This is only stored and returned. HPLNetMotionSequence.clone copies it.
    /// </summary>
    int m_nLoopNumMax;

    //! コンストラクタ
    public HPLNetSequence()
    {
        m_nLoopNumMax = 0;
    }
    //! ループ最大数を取得する
    public int getLoopNumMax()
    {
        return (m_nLoopNumMax);
    }
    //! ループ最大数を設定する
    public void setLoopNumMax(int nMax)
    {
        m_nLoopNumMax = nMax;
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetMotionSequence : HPLNetSequence, IDisposable
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    List<HPLNetMotionFrame> m_aryFrames;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ
    public HPLNetMotionSequence():base()
    {
        // The base constructor sets the loop maximum to 0, and the frame list starts empty.
        m_aryFrames = new List<HPLNetMotionFrame>();
    }
    //! 解放する
    private void free()
    {

    }
    //! 取得
    public int getFrameCount()
    {
        return m_aryFrames.Count;
    }
    //! 後ろに追加し、インデックスを返す。
    public int add(HPLNetMotionFrame frame)
    {
        m_aryFrames.Add(frame);

        return (getFrameCount() - 1);
    }
    //! 取得
    public HPLNetMotionFrame getFrame(int nIndex)
    {
        return (m_aryFrames[nIndex]);
    }
    //! クローン
    public HPLNetMotionSequence clone()
    {
        // Frames are deep-copied through HPLNetMotionFrame.clone, and the loop maximum is copied
        // as well.
        HPLNetMotionSequence seqDest = null;

        seqDest = new HPLNetMotionSequence();

        for (int i = 0; i < getFrameCount(); i++)
        {
            seqDest.add(getFrame(i).clone());
        }

        seqDest.setLoopNumMax(getLoopNumMax());

        return seqDest;
    }
    #region IDisposable メンバ
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Dispose all managed resources  
            free();
        }
    }
    // This code added to correctly implement the disposable pattern.  
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.  
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetMotionSprite : IDisposable
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    List<HPLNetMotionSequence> m_arySequences;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ
    public HPLNetMotionSprite()
    {
        // Sequence indices are positions in this list, in the order they were added.
        m_arySequences = new List<HPLNetMotionSequence>();
    }
    //! 解放する
    private void free()
    {

    }
    //! インデックスから取得
    public HPLNetMotionSequence get(int nIndex)
    {
        return (m_arySequences[nIndex]);
    }
    //! 取得
    public int getSequenceCount()
    {
        return m_arySequences.Count;
    }

    //! 後ろに追加し、インデックスを返す。
    public int add(HPLNetMotionSequence seq)
    {
        m_arySequences.Add(seq);

        return (getSequenceCount() - 1);
    }
    //! クローン
    public HPLNetMotionSprite clone()
    {
        // Every sequence is cloned, which in turn clones its frames and objects, so the copy
        // shares no motion objects with the original.
        HPLNetMotionSprite sprDest = null;

        sprDest = new HPLNetMotionSprite();

        for (int i = 0; i < getSequenceCount(); i++)
        {
            sprDest.add(get(i).clone());
        }

        return sprDest;
    }
    #region IDisposable メンバ
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Dispose all managed resources  
            free();
        }
    }
    // This code added to correctly implement the disposable pattern.  
    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing) above.  
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetMotionManager
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    List<HPLNetMotionSprite> m_arySprites;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! スプライトを読込む
    HPLNetMotionSprite loadSprite(string filePath)
    {
        // Each line of the sprite file is passed to loadSequence as the path of a sequence file,
        // giving one sequence per line in file order. loadSequence returns null on a parse
        // failure, and that null is added unchanged, so later lookups at that index get null.
        List<string> aryLines = null;
        HPLNetMotionSprite spriteRet = null;
        HPLNetMotionSequence seqLoaded = null; 

        // 解析
        aryLines = new List<string>();
        // The GCommon constants are converted with new string(...) before use as an encoding name
        // here, and as header names in loadSequence.
        HPLNetLibTool.loadLinesFromFile(aryLines, filePath, new string(GCommon.fileEncodingShiftJis), true);

        // 行分のシーケンス作成
        spriteRet = new HPLNetMotionSprite();
        for (int i = 0; i < aryLines.Count; i++)
        {
            seqLoaded = loadSequence(aryLines[i]);
            spriteRet.add(seqLoaded);
        }
        return spriteRet;
    }
    //! Sequenceを読込む
    HPLNetMotionSequence loadSequence(string filePath)
    {
        // Each line is a key, optionally followed by '=' and a value. A frame header closes the
        // current object and frame and opens a new frame. An object header closes the current
        // object and opens a new one. Any other key sets a field of the open object. For example,
        // frame, object, object, frame produces a first frame holding two objects. Unknown keys
        // with a value are ignored.
        List<string> aryLines = null;
        HPLNetMotionSequence seqRet = null;
        HPLNetMotionFrame frame = null;
        HPLNetMotionObject objMotion = null;
        string[] aryTok = null;
        bool bIsFailed = false;

        // 解析
        aryLines = new List<string>();
        HPLNetLibTool.loadLinesFromFile(aryLines, filePath, new string(GCommon.fileEncodingShiftJis), true);

        // フレーム分のシーケンス作成
        seqRet = new HPLNetMotionSequence();
        frame = null;
        objMotion = null;
        for (int nLineIdx = 0; nLineIdx < aryLines.Count; nLineIdx++)
        {
            // Only the first two tokens are used, so any text after a second '=' is dropped.
            aryTok = aryLines[nLineIdx].Split('=');

            // Only the key is compared, so a header line may carry text after '=' without effect.
            if (aryTok[0] == new string(GCommon.headerFrame))
            {
                // Frame登録
                if (null != frame)
                {
                    if (null != objMotion)
                    {
                        frame.add(objMotion);
                        objMotion = null;
                    }

                    // The finished frame is added only when a new frame header appears, or after
                    // the loop. Until then it stays pending.
                    seqRet.add(frame);
                    frame = null;
                }

                // Frame新規作成
                frame = new HPLNetMotionFrame();
            }
            else if (aryTok[0] == new string(GCommon.headerObject))
            {
                // An object header before any frame header makes the whole parse fail.
                if (null == frame)
                {
                    bIsFailed = true;
                    break;
                }
                if (null != objMotion)
                {
                    frame.add(objMotion);
                    objMotion = null;
                }
 
                // Object新規作成
                objMotion = new HPLNetMotionObject();
            }
            else
            {
                // A line without '=' that matches no header fails the parse. An empty string is
                // one example, since splitting it gives one token.
                if (aryTok.Length < 2)
                {
                    bIsFailed = true;
                    break;
                }

                // フレーム内に登録されている場合にはobjMotionがnullになることはないはず
                if (null == objMotion)
                {
                    // Property lines that come before any object header fail the parse, even
                    // inside a frame.
                    bIsFailed = true;
                    break;
                }

                // Header別にコンテンツ分ける
                if (aryTok[0] == new string(GCommon.headerCenterPosition))
                {
                    // The value must be "x,y". A missing second part throws
                    // IndexOutOfRangeException, and a non-numeric part throws FormatException.
                    // Both escape this method instead of setting bIsFailed.
                    string[] aryPos = aryTok[1].Split(',');

                    objMotion.m_nCenterX = Convert.ToInt32(aryPos[0]);
                    objMotion.m_nCenterY = Convert.ToInt32(aryPos[1]);
                }
                else if (aryTok[0] == new string(GCommon.headerRotationCenterPosition))
                {
                    string[] aryPos = aryTok[1].Split(',');

                    objMotion.m_nRotateCenterX = Convert.ToInt32(aryPos[0]);
                    objMotion.m_nRotateCenterY = Convert.ToInt32(aryPos[1]);
                }
                else if (aryTok[0] == new string(GCommon.headerRotationDegree))
                {
                    // The remaining keys each hold a single integer. A non-numeric value throws
                    // FormatException out of the method.
                    objMotion.m_nRotateDegree = Convert.ToInt32(aryTok[1]);
                }
                else if (aryTok[0] == new string(GCommon.headerSpriteType))
                {
                    objMotion.m_nSpriteType = Convert.ToInt32(aryTok[1]);
                }
                else if (aryTok[0] == new string(GCommon.headerSpriteID))
                {
                    objMotion.m_nSequenceID = Convert.ToInt32(aryTok[1]);
                }
                else if (aryTok[0] == new string(GCommon.headerFrameID))
                {
                    objMotion.m_nFrameIndex = Convert.ToInt32(aryTok[1]);
                }
                else if (aryTok[0] == new string(GCommon.headerParentObjectID))
                {
                    objMotion.m_nParent = Convert.ToInt32(aryTok[1]);
                }
            }
        }

        // On success the last frame and its pending object are added as a frame header would
        // add them. On failure every partly built frame, object and sequence is disposed, and
        // null is returned instead of the sequence.
        if (!bIsFailed)
        {
            if (null != frame)
            {
                if (null != objMotion)
                {
                    frame.add(objMotion);
                }
                seqRet.add(frame);
            }
            return seqRet;
        }

        // 解析失敗した際はこちらへ(いちいち処理番号で判定するより動く可能性が高い)

        // 作成途中のメモリは開放する
        if (null != objMotion)
        {
            objMotion.Dispose();
        }
        if (null != frame)
        {
            frame.Dispose();
        }
        if (null != seqRet)
        {
            seqRet.Dispose();
        }

        return null;
    }
    //! コンストラクタ
    public HPLNetMotionManager()
    {
        // This starts empty, and loadSprites fills it.
        m_arySprites = new List<HPLNetMotionSprite>();
    }
    //! スプライトを読み込む
    public void loadSprites(string filePath)
    {
        // Three levels of files are read. The list file names sprite files, each sprite file names
        // sequence files, and each sequence file holds key=value lines. The list is cleared first,
        // so a reload replaces the earlier sprites. A sprite's index here is the first index used
        // by getSequence, getFrame and getObject.
        List<string> aryLines = null;
        HPLNetMotionSprite spriteNew = null;

        // 初期化
        m_arySprites.Clear();

        // 解析
        aryLines = new List<string>();
        HPLNetLibTool.loadLinesFromFile(aryLines, filePath, new string(GCommon.fileEncodingShiftJis), true);

        // 行分、処理
        for (int nFileIdx = 0; nFileIdx < aryLines.Count; nFileIdx++)
        {
            // ファイル読込
            spriteNew = loadSprite(aryLines[nFileIdx]);

            // 追加
            m_arySprites.Add(spriteNew);
        }
    }
    //! スプライト数を取得する
    public int getSpriteCount()
    {
        return (m_arySprites.Count);
    }
    //! 指定したインデックスのスプライトを得る
    public HPLNetMotionSprite getSprite(int nIndex)
    {
        return (m_arySprites[nIndex]);
    }
    /// <summary>
    /// These lookups chain the index accessors of each level. Their parameter names match the
    /// object fields m_nSpriteType, m_nSequenceID and m_nFrameIndex. Any index out of range throws
    /// from List.
    /// </summary>
    public HPLNetMotionSequence getSequence(int nSpriteType, int nIndex)
    {
        return (getSprite(nSpriteType).get(nIndex));
    }
    public HPLNetMotionFrame getFrame(int nSpriteType, int nSequenceID, int nIndex)
    {
        return (getSequence(nSpriteType, nSequenceID).getFrame(nIndex));
    }
    public HPLNetMotionObject getObject(int nSpriteType, int nSequenceID, int nFrameIndex, int nIndex)
    {
        // A sequence left null by a failed load makes this chain throw NullReferenceException when
        // it reaches getFrame.
        return (getFrame(nSpriteType, nSequenceID, nFrameIndex).get(nIndex));
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetEventBox
{
    /// <summary>
    /// One counter is shared by every instance, and reset sets it back to 0.
    /// </summary>
    public static int nID = 0;

    public int m_nCoordX;
    public int m_nCoordY;
    public int m_nCoordWidth;
    public int m_nCoordHeight;
    public int m_nScenarioID;
    public int m_nEditID;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ
    public HPLNetEventBox()
    {
        m_nCoordX = 0;
        m_nCoordY = 0;
        m_nCoordWidth = 0;
        m_nCoordHeight = 0;
        // The scenario ID defaults to -1. The edit ID takes the current counter value, which then
        // increases, so after a reset three new boxes get 0, 1 and 2.
        m_nScenarioID = -1;
        m_nEditID = nID;
        nID++;
    }
    //! IDをリセットする
    public static void reset()
    {
        // Boxes created before the reset keep their IDs, so new boxes can repeat those values.
        nID = 0;
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
public class HPLNetEventBoxManager
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    List<HPLNetEventBox> m_vecEventBoxes;
    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! イベントボックスを取得する
    public List<HPLNetEventBox> getEventBoxes()
    {
        // The live list is returned, so any changes a caller makes act on this manager's contents.
        return (m_vecEventBoxes);
    }
    //! イベントボックスを取得する
    public HPLNetEventBox getEventBox(int nIndex)
    {
        return (m_vecEventBoxes[nIndex]);
    }
    //! イベントボックスを追加する
    public void addEventBox(HPLNetEventBox box)
    {
        m_vecEventBoxes.Add(box);
    }
    //! イベントボックス数を返す
    public int getEventBoxesNum()
    {
        return (m_vecEventBoxes.Count);
    }
    //! コンストラクタ
    public HPLNetEventBoxManager()
    {
        // 初期化
        m_vecEventBoxes = new List<HPLNetEventBox>();
    }
    //! リセットする
    public void reset()
    {
        // Clearing the list and restarting the shared ID counter together means the next load
        // numbers its boxes from 0 again.
        m_vecEventBoxes.Clear();
        HPLNetEventBox.reset();
    }
    //! ファイルから読込
    public void load(string strFilePath)
    {
        // reset runs before the file is read, so a failed open leaves the manager empty. The
        // message is shown and the exception is rethrown to the caller.
        HPLNetEventBox boxEvent;
        string[] aryTok;
        string strEvent;
        string strMessage = null;

        aryTok = null;
        boxEvent = null;
        // 初期化
        reset();

        // ファイル読込
        List<String> lines = new List<String>();
        try
        {
            HPLNetLibTool.loadLinesFromFile(lines, strFilePath, new String(GCommon.eventFileEncoding), true);
        }
        catch (Exception)
        {
            strMessage = string.Format("Failed to open [{0}]", strFilePath);
            MessageBox.Show(strMessage);
            throw;
        }

        // 行ごとに処理
        for (int nLineIdx = 0; nLineIdx < lines.Count; nLineIdx++)
        {
            // カンマで解析
            aryTok = lines[nLineIdx].Split(',');
            // A line with fewer than five fields is reported and skipped. Fields after the fifth
            // are ignored. A non-numeric field throws FormatException and leaves the boxes read so
            // far in the list.
            if (aryTok.Length < 5)
            {
                // 要素が足りない場合はスルー
                strEvent = string.Format("Invalid format[{0}]", lines[nLineIdx]);
                MessageBox.Show(strEvent);
                continue;
            }

            // 追加
            boxEvent = new HPLNetEventBox();
            boxEvent.m_nCoordX = Convert.ToInt32(aryTok[0]);
            boxEvent.m_nCoordY = Convert.ToInt32(aryTok[1]);
            boxEvent.m_nCoordWidth = Convert.ToInt32(aryTok[2]);
            boxEvent.m_nCoordHeight = Convert.ToInt32(aryTok[3]);
            boxEvent.m_nScenarioID = Convert.ToInt32(aryTok[4]);
            m_vecEventBoxes.Add(boxEvent);
        }
    }
    //! ファイルに保存
    public void save(string strFilePath)
    {
        // The output uses the same five-field format that load reads, in list order. m_nEditID is
        // not written, so it is assigned again on the next load. Passing false to StreamWriter
        // overwrites any existing file.
        HPLNetEventBox boxEvent;
        string[] aryTok;
        string strEvent;
        StreamWriter writer = null;
        Exception except = null;
        string strMessage = null;


        try
        {
            // 指定のエンコーディングで作成
            writer = new StreamWriter(strFilePath, false, Encoding.GetEncoding(new String(GCommon.eventFileEncoding)));
        }
        catch (Exception ex)
        {
            // The bare throw rethrows the original exception after the message is shown.
            except = ex;
            strMessage = string.Format("Open [{0}] is failure:{1}", strFilePath, except.Message);
            MessageBox.Show(strMessage);
            throw;
        }

        // The file is closed even when a write fails.
        try
        {
            // 行ごとに処理
            for (int nLineIdx = 0; nLineIdx < m_vecEventBoxes.Count; nLineIdx++)
            {
                boxEvent = getEventBox(nLineIdx);

                aryTok = new string[5]
                {
                    Convert.ToString( boxEvent.m_nCoordX  ),
                    Convert.ToString( boxEvent.m_nCoordY  ),
                    Convert.ToString( boxEvent.m_nCoordWidth  ),
                    Convert.ToString( boxEvent.m_nCoordHeight  ),
                    Convert.ToString( boxEvent.m_nScenarioID ),
                };

                // 結合してファイルに書込
                strEvent = string.Format("{0},{1},{2},{3},{4}",
                    aryTok[0], aryTok[1], aryTok[2], aryTok[3], aryTok[4]);
                writer.WriteLine(strEvent);
            }
        }
        finally
        {
            writer.Close();
        }
    }
}

/// <summary>
/// Hexa Paper Life - 2 Million Edition のライブラリ
/// </summary>
/// <remarks>
/// 待機時情報を格納する構造体
/// </remarks>
public class HPLNetStandInfo
{
    // ------------------------------------------------------------
    // フィールド
    // ------------------------------------------------------------
    public int m_nSpriteID;
    public int m_nSequenceID;

    // ------------------------------------------------------------
    // メソッド
    // ------------------------------------------------------------
    //! コンストラクタ
    public HPLNetStandInfo()
    {
        // Both IDs default to -1, which is also the default HPLNetMotionObject gives its sprite
        // type and sequence ID fields.
        m_nSpriteID = -1;
        m_nSequenceID = -1;
    }
}
