using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace HPLNetLib
{
    /// <summary>
    /// Hit rectangle of an enemy; nothing reads its size yet.
    /// </summary>
    public class HPLNetRect
    {
    }

    /// <summary>
    /// Loads each image file once and hands out the same Image for the same path.
    /// </summary>
    public class HPLNetImageManager
    {
        // ------------------------------------------------------------
        // フィールド
        // ------------------------------------------------------------
        Dictionary<string, Image> m_mapImages;

        // ------------------------------------------------------------
        // メソッド
        // ------------------------------------------------------------
        //! コンストラクタ
        public HPLNetImageManager()
        {
            m_mapImages = new Dictionary<string, Image>();
        }
        //! 画像を取得する(初回はファイルから読込む)
        public Image getImage(string strFilePath)
        {
            if (!m_mapImages.ContainsKey(strFilePath))
            {
                m_mapImages.Add(strFilePath, Image.FromFile(strFilePath));
            }

            return (m_mapImages[strFilePath]);
        }
    }

    /// <summary>
    /// Sprites hold sequences, and sequences hold frame images. A list file names one sprite file
    /// a line; a sprite file has one sequence a line, its frame image files separated by ','.
    /// File names are relative to the file that names them, and an empty line gives an empty
    /// sprite or sequence, so the indices of the lines after it stay as they are.
    /// </summary>
    public class HPLNetSpriteContainer
    {
        // ------------------------------------------------------------
        // フィールド
        // ------------------------------------------------------------
        List<List<List<Image>>> m_arySprites;

        // ------------------------------------------------------------
        // メソッド
        // ------------------------------------------------------------
        //! コンストラクタ
        public HPLNetSpriteContainer()
        {
            m_arySprites = new List<List<List<Image>>>();
        }
        //! スプライト一覧ファイルから読込む
        public void loadSprites(string strFilePath, HPLNetImageManager imageManager)
        {
            List<string> aryLines = new List<string>();
            string strDir = Path.GetDirectoryName(strFilePath);

            m_arySprites.Clear();
            HPLNetLibTool.loadLinesFromFile(aryLines, strFilePath, GCommon.cpEncode, true);

            for (int i = 0; i < aryLines.Count; i++)
            {
                if (aryLines[i].Trim().Length == 0)
                {
                    m_arySprites.Add(new List<List<Image>>());
                    continue;
                }

                m_arySprites.Add(loadSprite(Path.Combine(strDir, aryLines[i]), imageManager));
            }
        }
        //! スプライトファイルを読込む
        List<List<Image>> loadSprite(string strFilePath, HPLNetImageManager imageManager)
        {
            List<string> aryLines = new List<string>();
            List<List<Image>> arySequences = new List<List<Image>>();
            string strDir = Path.GetDirectoryName(strFilePath);

            HPLNetLibTool.loadLinesFromFile(aryLines, strFilePath, GCommon.cpEncode, true);

            for (int i = 0; i < aryLines.Count; i++)
            {
                List<string> aryFiles = new List<string>();
                List<Image> aryFrames = new List<Image>();

                HPLNetLibTool.splitAndRemoveEmpty(aryFiles, aryLines[i], (sbyte)',');
                foreach (string strFile in aryFiles)
                {
                    aryFrames.Add(imageManager.getImage(Path.Combine(strDir, strFile.Trim())));
                }

                arySequences.Add(aryFrames);
            }

            return arySequences;
        }
        //! 画像を取得する(読込まれていないインデックスはnull)
        public Image getImage(int nSpriteID, int nSequenceID, int nFrameIndex)
        {
            if (nSpriteID < 0 || nSpriteID >= m_arySprites.Count)
            {
                return null;
            }
            if (nSequenceID < 0 || nSequenceID >= m_arySprites[nSpriteID].Count)
            {
                return null;
            }
            if (nFrameIndex < 0 || nFrameIndex >= m_arySprites[nSpriteID][nSequenceID].Count)
            {
                return null;
            }

            return (m_arySprites[nSpriteID][nSequenceID][nFrameIndex]);
        }
    }
}
