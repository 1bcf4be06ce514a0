/*
 * Holds the editor's shared state in one object reached through the static staticData field: the
 * forms it refreshes, the project, the terrain and objects matrices, sprite and sequence IDs, the
 * selection, two zoom levels, and the scenario and event-box managers. loadProject reads a
 * key=value project file, loads the terrain and objects CSV files from the project's directory,
 * then loads the matching event-box file; saveProject writes the same keys back and can export
 * both matrices through saveCSV. The main form's title shows the current file name, with " *"
 * appended while setChanged marks unsaved edits. Zooming, setLayer and saveProject cast the stored
 * forms without a null check, so setForm must first hold a MainForm and setPaletteForm a Palette.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using HPLNetLib;
using TalteVia;

public class GStaticData
{
	private int m_nColumnPerRow;

	/// <summary>
	/// Current layer: GCommon.LAYER_TERRAIN, GCommon.LAYER_OBJECTS or MainForm.LAYER_EVENT_BOX; it
	/// picks the matrix in getCurrentLayerMatrix and the palette tab in setLayer.
	/// </summary>
	private int m_nLayer;

	/// <summary>
	/// Main view zoom in percent, kept from 25 to 200 in steps of 25; getZoom converts it through
	/// GCommon.getZoomCommon.
	/// </summary>
	private int m_nZoom;

	private bool m_bIsDrawGrid;

	/// <summary>
	/// Palette zoom in percent, with the same range and steps as m_nZoom, but changing it resizes
	/// no form.
	/// </summary>
	private int m_nZoomPalette;

	private Form m_Form;

	private Form m_PaletteFormHandle;

	public Image m_imgEventBox;

	private Form m_ScenarioEditor;

	private Form m_Tool;

	private string m_strScenarioFilePath;

	/// <summary>
	/// The constructor fills this list with 7 and 8, and the door list below with 6 and 10.
	/// </summary>
	public List<int> m_lstChestSeqIDs;

	public List<int> m_lstDoorSeqIDs;

	private int m_nCommonSpriteID;

	private int m_nTileSeqID;

	private int m_nPlayerSpriteID;

	private int m_nItemSpriteID;

	private int m_nNeutralSpriteID;

	private bool m_bIsChanged;

	public UndoDataManager m_UndoDataManager;

	public bool m_bIsShowGridPalette;

	private int m_nToolType;

	private int m_nSelectedID;

	/// <summary>
	/// Set to -1 by the constructor.
	/// </summary>
	private int m_nEventBoxEditID;

	/// <summary>
	/// Holds only the file name, with no directory, as set by setCurrentFileName.
	/// </summary>
	private string m_strCurrentFileName;

	public HPLNetImageManager m_ImageManager;

	public HPLNetSpriteContainer m_SpriteContainer;

	public HPLNetMatrix m_TerrainMatrix;

	public HPLNetMatrix m_ObjectsMatrix;

	public List<EnemySetting> m_aryEnemySettings;

	/// <summary>
	/// Keyed by map ID; the constructor leaves it null, and getImageByMapID needs it filled.
	/// </summary>
	public Dictionary<int, MapItem> m_mapMapItems;

	public List<string> m_aryNeutralLabels, m_aryChestLabels, m_aryDoorLabels, m_aryItemLabels;

	public EviProject m_Project;

	public SelectData m_SelectedData, m_PaletteSelData;

	public HPLNetScenarioManager m_ScenarioManager;

	public HPLNetEventBoxManager m_EventBoxManager;

	/// <summary>
	/// getImageByMapID reads the enemy settings and sprite container through this static instance
	/// rather than through this.
	/// </summary>
	public static GStaticData staticData;

	/// <summary>
	/// Rebuilds the title from the name and flag every time, whereas setChanged only rewrites it
	/// when the flag flips.
	/// </summary>
	public void setCurrentFileNameAsFormTitle()
	{
		m_Form.Text = m_strCurrentFileName;

		if (m_bIsChanged)
			m_Form.Text = m_Form.Text + " *";
	}

	public void setCurrentFileName(string strFileName)
	{
		m_strCurrentFileName = System.IO.Path.GetFileName(strFileName);
	}

	/// <summary>
	/// Touches the title only when the flag changes, so calling setChanged(true) twice appends " *"
	/// once.
	/// </summary>
	public void setChanged(bool bIsChanged)
	{
		string strTitle = null;

		if (m_bIsChanged != bIsChanged)
		{
			strTitle = m_strCurrentFileName;

			if (bIsChanged)
				m_Form.Text = strTitle + " *";
			else
				m_Form.Text = strTitle;
		}

		m_bIsChanged = bIsChanged;
	}

	public bool isChanged()
	{
		return m_bIsChanged;
	}

	public int getCommonSpriteID()
	{
		return m_nCommonSpriteID;
	}

	public int getTileSeqID()
	{
		return m_nTileSeqID;
	}

	public int getPlayerSpriteID()
	{
		return m_nPlayerSpriteID;
	}

	public int getItemSpriteID()
	{
		return m_nItemSpriteID;
	}

	public int getNeutralSpriteID()
	{
		return m_nNeutralSpriteID;
	}

	public void setCommonSpriteID(int nID)
	{
		m_nCommonSpriteID = nID;
	}

	public void setTileSeqID(int nID)
	{
		m_nTileSeqID = nID;
	}

	public void setPlayerSpriteID(int nID)
	{
		m_nPlayerSpriteID = nID;
	}

	public void setItemSpriteID(int nID)
	{
		m_nItemSpriteID = nID;
	}

	public void setNeutralSpriteID(int nID)
	{
		m_nNeutralSpriteID = nID;
	}

	public Form getTool()
	{
		return m_Tool;
	}

	public void setTool(Form form)
	{
		m_Tool = form;
	}

	public Form getScenarioEditor()
	{
		return m_ScenarioEditor;
	}

	public void setScenarioEditor(Form editor)
	{
		m_ScenarioEditor = editor;
	}

	public string getScenarioFilePath()
	{
		return m_strScenarioFilePath;
	}

	public void setEventBoxEditID(int nEditID)
	{
		m_nEventBoxEditID = nEditID;
	}

	public int getEventBoxEditID()
	{
		return m_nEventBoxEditID;
	}

	public string getEventBoxFilePath()
	{
		string strPath = null;

		// The file that loadProject reads: the terrain file's name with .txt, in the project
		// file's directory; for example, map01.csv gives map01.txt.
		strPath = System.IO.Path.GetDirectoryName(m_Project.m_strFilePath) + @"\" + System.IO.Path.GetFileNameWithoutExtension(m_Project.m_strTerrainFilePath) + ".txt";

		return strPath;
	}

	/// <summary>
	/// A missing file shows a message and throws before anything loads. The path is recorded only
	/// after load succeeds, so a failed load keeps the previous path, and every failure reaches the
	/// caller as a plain Exception.
	/// </summary>
	public void changeScenarioFilePath(string strFilePath)
	{
		string strMessage = null;

		if (!System.IO.File.Exists(strFilePath))
		{
			strMessage = string.Format("Cannot open scenario file{0}", strFilePath);
			MessageBox.Show(strMessage);
			throw new Exception();
		}

		try
		{
			m_ScenarioManager.load(strFilePath);
			m_strScenarioFilePath = strFilePath;
		}
		catch (Exception)
		{
			throw new Exception();
		}
	}

	public void refreshScenarioEditor()
	{
		if (m_ScenarioEditor != null)
			m_ScenarioEditor.Refresh();
	}


	public void setForm(Form form)
	{
		m_Form = form;
	}

	public void refreshForm()
	{
		if (m_Form != null)
			m_Form.Refresh();
	}

	public void setPaletteForm(Form form)
	{
		m_PaletteFormHandle = form;
	}

	public void refreshPaletteForm()
	{
		if (m_PaletteFormHandle != null)
			m_PaletteFormHandle.Refresh();
	}

	public Form getPalette()
	{
		return m_PaletteFormHandle;
	}

	public int getColumnPerRow()
	{
		return m_nColumnPerRow;
	}

	/// <summary>
	/// No palette is stored yet, so setSelectedID is called with false and touches no form.
	/// </summary>
	public GStaticData()
	{
		m_ImageManager = null;

		m_SpriteContainer = null;

		m_TerrainMatrix = null;
		m_ObjectsMatrix = null;

		m_aryEnemySettings = null;
		m_mapMapItems = null;

		setToolType((int)Tool.EDIT);
		setSelectedID(0, false);

		m_Project = new EviProject();

		m_aryChestLabels = null;
		m_aryNeutralLabels = null;
		m_aryDoorLabels = null;

		m_PaletteFormHandle = null;

		m_SelectedData = new SelectData();
		m_PaletteSelData = new SelectData();

		m_nZoom = 100;

		setDrawGrid(true);

		m_Form = null;

		m_bIsShowGridPalette = true;

		zoomResetPalette();

		m_UndoDataManager = new UndoDataManager();

		m_ScenarioManager = new HPLNetScenarioManager();

		m_EventBoxManager = new HPLNetEventBoxManager();

		setEventBoxEditID(-1);

		m_Tool = null;

		m_nCommonSpriteID = 0;
		m_nTileSeqID = 0;
		// Default sprite IDs that getImageByMapID uses for players, items and neutrals.
		m_nPlayerSpriteID = 1;
		m_nItemSpriteID = 8;
		m_nNeutralSpriteID = 4;

		// Read only through getColumnPerRow.
		m_nColumnPerRow = 8;

		m_lstChestSeqIDs = new List<int>();
		m_lstChestSeqIDs.Add(7);
		m_lstChestSeqIDs.Add(8);

		m_lstDoorSeqIDs = new List<int>();
		m_lstDoorSeqIDs.Add(6);
		m_lstDoorSeqIDs.Add(10);

		m_bIsChanged = false;
		m_strCurrentFileName = "";
	}

	public void setDrawGrid(bool b)
	{
		m_bIsDrawGrid = b;
	}

	public bool isDrawGrid()
	{
		return m_bIsDrawGrid;
	}

	public float getZoom()
	{
		return GCommon.getZoomCommon(m_nZoom);
	}

	public void zoomReset()
	{
		m_nZoom = 100;

		zoomCommon();
	}

	/// <summary>
	/// Clamps at the top: 175 gives 200, and 200 stays 200; zoomCommon then resizes the main frame.
	/// </summary>
	public void zoomIn()
	{
		m_nZoom += 25;
		if (m_nZoom > 200)
			m_nZoom = 200;

		zoomCommon();
	}

	public void zoomOut()
	{
		// Clamps at the bottom: 50 gives 25, and 25 stays 25.
		m_nZoom -= 25;
		if (m_nZoom < 25)
			m_nZoom = 25;

		zoomCommon();
	}

	public void zoomCommon()
	{
		// m_Form must hold a MainForm; any other form makes the cast throw.
		MainForm form = null;

		form = (MainForm)m_Form;

		form.resizeMainFrameFitToSize();
	}

	public float getZoomPalette()
	{
		return GCommon.getZoomCommon(m_nZoomPalette);
	}

	public void zoomResetPalette()
	{
		m_nZoomPalette = 100;
	}

	/// <summary>
	/// Changes only the value; the palette is not refreshed here.
	/// </summary>
	public void zoomInPalette()
	{
		m_nZoomPalette += 25;
		if (m_nZoomPalette > 200)
			m_nZoomPalette = 200;
	}

	public void zoomOutPalette()
	{
		m_nZoomPalette -= 25;
		if (m_nZoomPalette < 25)
			m_nZoomPalette = 25;
	}

	/// <summary>
	/// Stores the layer, then moves the palette tab only when the current tab does not fit it. The
	/// objects layer accepts tab 1 or 2, so a palette on tab 2 stays there, and any other layer
	/// value leaves the tab alone.
	/// </summary>
	public void setLayer(int nLayerType)
	{
		Palette palette = null;
		int nTabIndex = 0;

		m_nLayer = nLayerType;

		palette = (Palette)m_PaletteFormHandle;
		nTabIndex = palette.getTabIndex();

		switch (nLayerType)
		{
		case GCommon.LAYER_TERRAIN:
			if (nTabIndex != 0)
				palette.setTabIndex(0);
			break;

		case GCommon.LAYER_OBJECTS:
			if (nTabIndex != 1 && nTabIndex != 2)
				palette.setTabIndex(1);
			break;

		case MainForm.LAYER_EVENT_BOX:
			if (nTabIndex != 3)
				palette.setTabIndex(3);
			break;
		}
	}

	public int getLayer()
	{
		return m_nLayer;
	}


	/// <summary>
	/// Passing true also pushes the ID to the palette and redraws it, when a palette is stored.
	/// </summary>
	public void setSelectedID(int nID, bool bIsSetToPalette)
	{
		m_nSelectedID = nID;

		if (bIsSetToPalette && m_PaletteFormHandle != null)
		{
			((Palette)m_PaletteFormHandle).setSelectedID(nID);
			m_PaletteFormHandle.Refresh();
		}
	}

	public int getSelectedID()
	{
		return m_nSelectedID;
	}


	public void setToolType(int nType)
	{
		m_nToolType = nType;
	}

	public int getToolType()
	{
		return m_nToolType;
	}

	public HPLNetMatrix loadCSV(string strFilePath)
	{
		return HPLNetLibTool.loadCSVToMatrix(strFilePath, GCommon.cpEncode);
	}

	/// <summary>
	/// Writes each row as values joined by commas with no trailing comma; a row holding 1, 0 and 5
	/// becomes "1,0,5". Cells are read as get(column, row). A null matrix only shows a message,
	/// write errors are shown rather than thrown, and the finally block closes the file.
	/// </summary>
	public void saveCSV(HPLNetMatrix matrix, string strFilePath)
	{
		System.IO.StreamWriter file = null;
		StringBuilder sbuf = null;
		int nYIndex = 0;
		int nXIndex = 0;
		int nMaxXNum = 0;
		int nMaxYNum = 0;

		if (matrix == null)
			MessageBox.Show("No matrix created", "Error", MessageBoxButtons.OK);
		else
		{
			try
			{
				file = new System.IO.StreamWriter(strFilePath, false, System.Text.Encoding.GetEncoding(GCommon.cpEncode));

				nMaxYNum = matrix.getRowNum();

				for (nYIndex = 0; nYIndex < nMaxYNum; nYIndex++)
				{
					sbuf = new StringBuilder();

					nMaxXNum = matrix.getColumnNum();

					for (nXIndex = 0; nXIndex < nMaxXNum; nXIndex++)
					{
						sbuf.Append(matrix.get(nXIndex, nYIndex));

						if (nXIndex < nMaxXNum - 1)
							sbuf.Append(",");
					}

					file.WriteLine(sbuf.ToString());
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "Error");
			}
			finally
			{
				if (file != null)
					file.Close();
			}
		}
	}

	/// <summary>
	/// Splits each line at '=' and keeps only the Size, Terrain, Objects and PlayerStartIndex keys,
	/// ignoring the rest; "Size=20,15" gives a 20 by 15 size. The layer paths are cut to file names
	/// and loaded from the project file's directory. A layer with no path keeps the current matrix.
	/// Errors are shown in a message box, not rethrown.
	/// </summary>
	public void loadProject(string strFilePath)
	{
		EviProject project = null;
		string[] strTokens = null;
		List<string> lstLines;
		int nLineIndex = 0;
		string strDir = null;
		string strEventBoxPath = null;
		string strTileMapPath = null;
		string strObjectsPath = null;
		HPLNetMatrix terrainMatrix = m_TerrainMatrix;
		HPLNetMatrix objectsMatrix = m_ObjectsMatrix;

		try
		{
			lstLines = new List<string>();

			HPLNetLibTool.loadLinesFromFile(lstLines, strFilePath, GCommon.cpEncode, true);

			project = new EviProject();

			for (nLineIndex = 0; nLineIndex < lstLines.Count; nLineIndex++)
			{
				strTokens = lstLines[nLineIndex].Split("=".ToCharArray());

				if (strTokens[0].Equals("Size"))
				{
					strTokens = strTokens[1].Split(",".ToCharArray());

					Size size = new Size(Convert.ToInt32(strTokens[0]), Convert.ToInt32(strTokens[1]));

					project.m_Size = size;
				}
				else if (strTokens[0].Equals("Terrain"))
					project.m_strTerrainFilePath = strTokens[1];
				else if (strTokens[0].Equals("Objects"))
					project.m_strObjectsFilePath = strTokens[1];
				else if (strTokens[0].Equals("PlayerStartIndex"))
					project.m_nPlayerStartIndex = Convert.ToInt32(strTokens[1]);
			}

			project.m_strFilePath = strFilePath;

			strDir = System.IO.Path.GetDirectoryName(strFilePath);

			if (!project.m_strTerrainFilePath.Equals(string.Empty))
			{
				project.m_strTerrainFilePath = System.IO.Path.GetFileName(project.m_strTerrainFilePath);
				strTileMapPath = strDir + @"\" + project.m_strTerrainFilePath;

				terrainMatrix = loadCSV(strTileMapPath);
			}

			if (!project.m_strObjectsFilePath.Equals(string.Empty))
			{
				project.m_strObjectsFilePath = System.IO.Path.GetFileName(project.m_strObjectsFilePath);
				strObjectsPath = strDir + @"\" + project.m_strObjectsFilePath;

				objectsMatrix = loadCSV(strObjectsPath);
			}

			// The project and its matrices are replaced together once both layer files have
			// loaded, so a file that fails to load leaves the open project as it was.
			m_Project = project;
			m_TerrainMatrix = terrainMatrix;
			m_ObjectsMatrix = objectsMatrix;

			strEventBoxPath = strDir + @"\" + System.IO.Path.GetFileNameWithoutExtension(project.m_strTerrainFilePath) + ".txt";

			// Cleared before loading so that a project without an event-box file starts with no
			// event boxes.
			m_EventBoxManager.reset();

			if (System.IO.File.Exists(strEventBoxPath))
				m_EventBoxManager.load(strEventBoxPath);

			setCurrentFileName(strFilePath);
		}
		catch (Exception err)
		{
			MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK);
		}
	}

	/// <summary>
	/// Writes the same four keys that loadProject reads. With bIsExportCSV it also writes each
	/// named layer to the project file's directory, then stores the new path and updates the
	/// palette's event-box path and status. Errors are shown, and the file is closed in finally.
	/// </summary>
	public void saveProject(string strFilePath, bool bIsExportCSV)
	{
		System.IO.StreamWriter file = null;
		string strPathPrefix = null;
		string strObjectsPath = null;
		string strTileMapPath = null;

		try
		{
			file = new System.IO.StreamWriter(strFilePath, false, System.Text.Encoding.GetEncoding(GCommon.cpEncode));

			file.WriteLine(string.Format("Size={0},{1}", m_Project.m_Size.Width, m_Project.m_Size.Height));
			file.WriteLine(string.Format("Terrain={0}", m_Project.m_strTerrainFilePath));
			file.WriteLine(string.Format("Objects={0}", m_Project.m_strObjectsFilePath));
			file.WriteLine(string.Format("PlayerStartIndex={0}", m_Project.m_nPlayerStartIndex));

			if (bIsExportCSV)
			{
				strPathPrefix = System.IO.Path.GetDirectoryName(strFilePath);

				if (!m_Project.m_strTerrainFilePath.Equals(string.Empty))
				{
					strTileMapPath = strPathPrefix + @"\" + System.IO.Path.GetFileName(m_Project.m_strTerrainFilePath);

					saveCSV(m_TerrainMatrix, strTileMapPath);
				}

				if (!m_Project.m_strObjectsFilePath.Equals(string.Empty))
				{
					strObjectsPath = strPathPrefix + @"\" + System.IO.Path.GetFileName(m_Project.m_strObjectsFilePath);

					saveCSV(m_ObjectsMatrix, strObjectsPath);
				}
			}

			m_Project.m_strFilePath = strFilePath;

			((Palette)m_PaletteFormHandle).setupEventBoxFilePath();
			((Palette)m_PaletteFormHandle).setEventBoxFileStatus((int)PaletteData.PaletteStatus.EVENT_BOX_CHANGE);

			setCurrentFileName(strFilePath);
		}
		catch (Exception exp)
		{
			MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK);
		}
		finally
		{
			if (file != null)
				file.Close();
		}
	}

	/// <summary>
	/// An unknown ID gives null. For an enemy, frame 0 of the sprite from its enemy setting is
	/// returned and the ref arguments stay untouched. For players, neutrals and items, the sprite
	/// ID from the getters and the item's type as sequence are written to the refs; an item of type
	/// 3 gives sprite 8 and sequence 3. Event boxes and other types give null.
	/// </summary>
	public Image getImageByMapID(int nMapID, ref int nSpriteID, ref int nSeqID)
	{
		Image imgOut;
		MapItem mapItem = null;
		int nTmpSpriteID = -1;
		EnemySetting enemySetting = null;

		if (!m_mapMapItems.ContainsKey(nMapID))
			return null;
		else
		{
			mapItem = m_mapMapItems[nMapID];

			switch (mapItem.getObjectType())
			{
			case MapItem.TYPE_PLAYER:
				nTmpSpriteID = getPlayerSpriteID();
				break;

			case MapItem.TYPE_ENEMY:
				enemySetting = staticData.m_aryEnemySettings[mapItem.getType()];
				imgOut = staticData.m_SpriteContainer.getImage(enemySetting.m_nSpriteType, 0, 0);

				return imgOut;

			case MapItem.TYPE_EVENT_BOX:
				break;

			case MapItem.TYPE_NEUTRAL:
				nTmpSpriteID = getNeutralSpriteID();
				break;

			case MapItem.TYPE_ITEM:
				nTmpSpriteID = getItemSpriteID();
				break;
			}

			if (nTmpSpriteID >= 0)
			{
				nSpriteID = nTmpSpriteID;
				nSeqID = mapItem.getType();

				imgOut = staticData.m_SpriteContainer.getImage(nTmpSpriteID, mapItem.getType(), 0);
			}
			else
				imgOut = null;
		}

		return imgOut;
	}

	/// <summary>
	/// The event-box layer and any other layer value give null.
	/// </summary>
	public HPLNetMatrix getCurrentLayerMatrix()
	{
		HPLNetMatrix matrix;

		switch (getLayer())
		{
		case GCommon.LAYER_TERRAIN:
			matrix = m_TerrainMatrix;
			break;

		case GCommon.LAYER_OBJECTS:
			matrix = m_ObjectsMatrix;
			break;

		default:
			matrix = null;
			break;
		}

		return matrix;
	}

	/// <summary>
	/// Inverse of getScenarioIDFromString: ID 12 with comment "abc" gives "[12]:abc".
	/// </summary>
	public string getScenarioIDString(int nID, string strComment)
	{
		string strRet = null;

		strRet = string.Format("[{0}]:{1}", nID, strComment);

		return strRet;
	}

	/// <summary>
	/// Expects '[' at index 0: in "[12]:abc" ']' is at 3, so the two characters after '[' give 12.
	/// </summary>
	public int getScenarioIDFromString(string str)
	{
		int nRet;

		nRet = Convert.ToInt32(str.Substring(1, str.IndexOf("]") - str.IndexOf("[") - 1));

		return nRet;
	}

	/// <summary>
	/// m_ScenarioEditor must hold a ScenarioEditor, or the cast throws.
	/// </summary>
	public int getEventIDFromIndex(int nIndex)
	{
		int nRet;

		nRet = ((ScenarioEditor)m_ScenarioEditor).getIDFromListIndex(nIndex);

		return nRet;
	}

	/// <summary>
	/// Returns the last comment of the scenario, or "" when it has none.
	/// </summary>
	public string getScenarioAbstract(int nScenarioID)
	{
		List<string> lstComments = null;
		string str;

		lstComments = m_ScenarioManager.getComments(nScenarioID);

		if (lstComments.Count > 0)
			str = lstComments[lstComments.Count - 1];
		else
			str = "";

		return str;
	}
}
