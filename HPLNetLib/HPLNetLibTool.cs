/*
 * Reads a whole text file in a named encoding and appends its lines to the caller's list,
 * optionally dropping lines that begin with "//"; blank lines are always kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <remarks>
/// ファイル操作
/// </remarks>
public partial class HPLNetLibTool
{
    //! ファイルの行を読込む(bIsSkipCommentLineならコメント行を除く。空行は残す)
    public static void loadLinesFromFile(List<string> aryLines, string strFilePath, string strEncoding, bool bIsSkipCommentLine)
    {
        string[] aryRead = File.ReadAllLines(strFilePath, Encoding.GetEncoding(strEncoding));

        foreach (string strLine in aryRead)
        {
            if (bIsSkipCommentLine && isCommentLine(strLine))
            {
                continue;
            }

            // The list is appended to and not cleared, so a caller that reuses one list must clear
            // it between files.
            aryLines.Add(strLine);
        }
    }
    //! コメント行かどうか
    public static bool isCommentLine(string str)
    {
        return str.StartsWith("//", StringComparison.Ordinal);
    }
}
