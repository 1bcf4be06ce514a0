/*
 * Main editor window that shows the open project as a grid of cells and takes mouse input on it,
 * all through the shared GStaticData instance. The constructor loads the data folder before it
 * creates the palette, opening a project resets the undo history and the changed flag, and saving
 * clears that flag again. On the terrain and objects layers, a left press or drag paints the
 * selected ID and records each old value for undo. On the event-box layer, a press picks a box or
 * starts a drag, and the release adds a box. Paint draws terrain, then objects, then the grid,
 * then the boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using HPLNetLib;

namespace TalteVia
{
	/// <summary>
	/// Main window: the map view of the open project and the menu. It creates the palette and the
	/// scenario editor and loads the sprite, map-item and enemy data that ship in data/.
	/// </summary>
	public class MainForm : Form
	{
		// Size of one map cell at 100 %.
		public const int CELL_SIZE = 32;

		// The layer after LAYER_TERRAIN and LAYER_OBJECTS: the event boxes.
		public const int LAYER_EVENT_BOX = 2;

		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem undoToolStripMenuItem;
		private ToolStripMenuItem windowToolStripMenuItem;
		private ToolStripMenuItem paletteToolStripMenuItem;
		private ToolStripMenuItem modeChangerToolStripMenuItem;
		private ToolStripMenuItem scenarioEditorToolStripMenuItem;
		private Panel panelMap;
		private PictureBox pictureBoxMap;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;

		public MainForm()
		{
			GStaticData data = GStaticData.staticData;

			// Must run first: resizeMainFrameFitToSize below sets the size of pictureBoxMap, which
			// is created here.
			InitializeComponent();

			data.setForm(this);
			// The data must be loaded before the Palette is constructed, because its constructor
			// sizes its pictures from the sprite container and the map items.
			loadDataFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
			data.setPaletteForm(new Palette());
			data.setScenarioEditor(new ScenarioEditor());

			resizeMainFrameFitToSize();
		}

		/// <summary>
		/// Reads sprites.txt (through the image manager), mapitems.csv (map ID, object type, type,
		/// then up to eight params) and enemies.csv (sprite type, name) from a folder.
		/// </summary>
		public void loadDataFiles(string strDir)
		{
			GStaticData data = GStaticData.staticData;
			List<string> aryLines = new List<string>();
			string[] aryTok = null;

			// Fresh managers are made on each call, so a second load does not reuse images cached
			// by the first.
			data.m_ImageManager = new HPLNetImageManager();
			data.m_SpriteContainer = new HPLNetSpriteContainer();
			data.m_SpriteContainer.loadSprites(Path.Combine(strDir, "sprites.txt"), data.m_ImageManager);

			data.m_mapMapItems = new Dictionary<int, MapItem>();
			HPLNetLibTool.loadLinesFromFile(aryLines, Path.Combine(strDir, "mapitems.csv"), GCommon.cpEncode, true);
			foreach (string strLine in aryLines)
			{
				MapItem item = new MapItem();

				aryTok = strLine.Split(',');
				// The first three columns are required and the rest go to params 0, 1, …; for
				// example "5,1,2,10,20" gives map ID 5, object type 1, type 2, param 0 = 10 and
				// param 1 = 20.
				item.setMapID(Convert.ToInt32(aryTok[0]));
				item.setObjectType(Convert.ToInt32(aryTok[1]));
				item.setType(Convert.ToInt32(aryTok[2]));
				for (int i = 3; i < aryTok.Length; i++)
					item.setParam(i - 3, Convert.ToInt32(aryTok[i]));

				// Dictionary.Add throws ArgumentException on a repeated map ID, so every map ID in
				// the file must be unique.
				data.m_mapMapItems.Add(item.getMapID(), item);
			}

			data.m_aryEnemySettings = new List<EnemySetting>();
			// loadLinesFromFile appends, so without this Clear the map-item lines would be parsed
			// again as enemies.
			aryLines.Clear();
			HPLNetLibTool.loadLinesFromFile(aryLines, Path.Combine(strDir, "enemies.csv"), GCommon.cpEncode, true);
			foreach (string strLine in aryLines)
			{
				EnemySetting enemy = new EnemySetting();

				aryTok = strLine.Split(',');
				enemy.m_nSpriteType = Convert.ToInt32(aryTok[0]);
				// The name column is taken as is, with no trimming, and any columns after it are
				// ignored.
				enemy.m_strName = aryTok[1];

				data.m_aryEnemySettings.Add(enemy);
			}
		}

		/// <summary>
		/// Sizes the map view to the project size at the current zoom; the panel around it scrolls.
		/// </summary>
		public void resizeMainFrameFitToSize()
		{
			GStaticData data = GStaticData.staticData;
			// Example: at zoom 0.5 a cell is 16 px, so a 20×15 project gives a 321×241 picture;
			// the extra pixel holds the grid line drawn at the far edge.
			float fCell = CELL_SIZE * data.getZoom();

			pictureBoxMap.Size = new Size((int)(data.m_Project.m_Size.Width * fCell) + 1,
				(int)(data.m_Project.m_Size.Height * fCell) + 1);
		}

		public override void Refresh()
		{
			base.Refresh();

			// A form's Refresh does not reach the map inside the panel on every runtime.
			pictureBoxMap.Refresh();
		}

		public void openProject(string strFilePath)
		{
			GStaticData data = GStaticData.staticData;

			// Order matters: the new project is loaded first, and then the undo history, box
			// selection, changed flag and title are reset to match it.
			data.loadProject(strFilePath);

			// The recorded cells belong to the previous project's matrices.
			data.m_UndoDataManager = new UndoDataManager();
			// -1 matches no box, so after the reset no box is drawn as the edited one.
			data.setEventBoxEditID(-1);
			data.setChanged(false);
			data.setCurrentFileNameAsFormTitle();

			// A project file that failed to load leaves no path, and then no event-box path.
			if (data.m_Project.m_strFilePath.Length > 0)
				((Palette)data.getPalette()).setupEventBoxFilePath();

			// The new project can have a different size, so the picture is resized before it is
			// redrawn.
			resizeMainFrameFitToSize();
			Refresh();
		}

		public void saveProjectAs(string strFilePath)
		{
			GStaticData data = GStaticData.staticData;

			data.saveProject(strFilePath, true);
			data.setChanged(false);
			data.setCurrentFileNameAsFormTitle();
		}

		/// <summary>
		/// Puts back the cells of the last recorded change; with nothing recorded it does nothing.
		/// </summary>
		public void undo()
		{
			GStaticData data = GStaticData.staticData;
			UndoData undoData = null;
			HPLNetMatrix matrix = null;

			// get reads the last entry, which an empty manager does not have.
			try
			{
				undoData = data.m_UndoDataManager.get(true);
			}
			catch (NullReferenceException)
			{
				return;
			}

			// Any layer other than terrain goes to the objects matrix, since only those two layers
			// are ever painted.
			if (undoData.m_nLayerType == GCommon.LAYER_TERRAIN)
				matrix = data.m_TerrainMatrix;
			else
				matrix = data.m_ObjectsMatrix;

			// Only the cells flagged 1 in m_matUseMatrix are written back, offset by the recorded
			// start; for example a start of (3,4) and data cell (1,0) restores map cell (4,4).
			for (int y = 0; y < undoData.m_matData.getRowNum(); y++)
			{
				for (int x = 0; x < undoData.m_matData.getColumnNum(); x++)
				{
					if (undoData.m_matUseMatrix.get(x, y) == 1)
						matrix.set(undoData.getStartCoordX() + x, undoData.getStartCoordY() + y, undoData.m_matData.get(x, y));
				}
			}

			// An undo is itself an edit, so the project is marked changed, not unchanged.
			data.setChanged(true);
			pictureBoxMap.Refresh();
		}

		private int getCellIndex(int nPixel)
		{
			// Floor rather than truncation keeps negative pixels outside the map: at zoom 1.0, 70
			// gives 2, but -5 gives -1, not 0.
			return (int)Math.Floor(nPixel / (CELL_SIZE * GStaticData.staticData.getZoom()));
		}

		/// <summary>
		/// Puts the selected ID into a cell of the current layer and records the old value.
		/// </summary>
		private void paintCell(int nX, int nY)
		{
			GStaticData data = GStaticData.staticData;
			HPLNetMatrix matrix = data.getCurrentLayerMatrix();
			UndoData undoData = null;

			// Skipping cells that already hold the ID keeps a drag over painted cells from filling
			// the history with entries that change nothing.
			if (matrix == null || !matrix.isValid(nX, nY) || matrix.get(nX, nY) == data.getSelectedID())
				return;

			undoData = new UndoData();
			// The old value is copied before set below overwrites it, and each painted cell
			// becomes its own one-cell undo entry.
			undoData.copyToData(matrix, nX, nY, nX, nY);
			undoData.m_nLayerType = data.getLayer();
			data.m_UndoDataManager.add(undoData);

			matrix.set(nX, nY, data.getSelectedID());
			data.setChanged(true);
			// Invalidate only queues a repaint, so a fast drag over many cells is drawn in fewer
			// passes.
			pictureBoxMap.Invalidate();
		}

		private HPLNetEventBox getEventBoxAt(int nX, int nY)
		{
			// When boxes overlap, the first one in the manager's order that holds the cell is the
			// one picked.
			foreach (HPLNetEventBox box in GStaticData.staticData.m_EventBoxManager.getEventBoxes())
			{
				if (HPLNetLibTool.isPointInRectTopLeft(nX, nY, box.m_nCoordX, box.m_nCoordY, box.m_nCoordWidth, box.m_nCoordHeight))
					return box;
			}

			return null;
		}

		/// <summary>
		/// A click on a box edits it and selects its scenario; a press on free cells starts a drag.
		/// </summary>
		private void eventLayerMouseDown(int nX, int nY)
		{
			GStaticData data = GStaticData.staticData;
			HPLNetEventBox box = getEventBoxAt(nX, nY);
			ScenarioEditor editor = (ScenarioEditor)data.getScenarioEditor();

			if (box != null)
			{
				data.setEventBoxEditID(box.m_nEditID);
				// The box's scenario ID is turned into its row so that the Scenario Editor selects
				// that scenario.
				editor.selectEventByIndex(editor.getListIndexByID(box.m_nScenarioID));
			}
			else
				data.m_SelectedData.startSelect(nX, nY);

			pictureBoxMap.Invalidate();
		}

		/// <summary>
		/// The end of a drag adds a box over the dragged cells, for the scenario picked on the
		/// palette's event tab.
		/// </summary>
		private void eventLayerMouseUp(int nX, int nY)
		{
			GStaticData data = GStaticData.staticData;
			SelectData selectData = data.m_SelectedData;
			Palette palette = (Palette)data.getPalette();
			HPLNetEventBox box = null;

			if (selectData.getSelectState() != 1)
				return;

			// Cells outside the map are taken as its edge.
			nX = Math.Max(0, Math.Min(nX, data.m_Project.m_Size.Width - 1));
			nY = Math.Max(0, Math.Min(nY, data.m_Project.m_Size.Height - 1));
			selectData.endSelect(nX, nY, null);

			box = new HPLNetEventBox();
			box.m_nCoordX = selectData.getSelectStartMouseX();
			box.m_nCoordY = selectData.getSelectStartMouseY();
			// Sizes are inclusive of both end cells, so a drag from column 2 to column 4 gives a
			// width of 3.
			box.m_nCoordWidth = selectData.getSelectEndMouseX() - selectData.getSelectStartMouseX() + 1;
			box.m_nCoordHeight = selectData.getSelectEndMouseY() - selectData.getSelectStartMouseY() + 1;
			box.m_nScenarioID = data.getEventIDFromIndex(palette.getEventIndex());
			data.m_EventBoxManager.addEventBox(box);

			data.setEventBoxEditID(box.m_nEditID);
			// Marks the palette's event-box file as "Changed" until it is saved.
			palette.setEventBoxFileStatus((int)PaletteData.PaletteStatus.EVENT_BOX_CHANGE);
			selectData.unselect(true);
			pictureBoxMap.Invalidate();
		}

		private void pictureBoxMap_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button edits; other buttons do nothing on the map.
			if (e.Button != MouseButtons.Left)
				return;

			if (GStaticData.staticData.getLayer() == LAYER_EVENT_BOX)
				eventLayerMouseDown(getCellIndex(e.X), getCellIndex(e.Y));
			else
				paintCell(getCellIndex(e.X), getCellIndex(e.Y));
		}

		private void pictureBoxMap_MouseMove(object sender, MouseEventArgs e)
		{
			// Dragging paints on the terrain and objects layers only; on the event layer the box
			// is made on release.
			if (e.Button == MouseButtons.Left && GStaticData.staticData.getLayer() != LAYER_EVENT_BOX)
				paintCell(getCellIndex(e.X), getCellIndex(e.Y));
		}

		private void pictureBoxMap_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && GStaticData.staticData.getLayer() == LAYER_EVENT_BOX)
				eventLayerMouseUp(getCellIndex(e.X), getCellIndex(e.Y));
		}

		private void drawMatrix(Graphics g, HPLNetMatrix matrix, bool bIsTerrain, float fCell)
		{
			GStaticData data = GStaticData.staticData;
			Image image = null;
			int nSpriteID = -1;
			int nSeqID = -1;

			for (int y = 0; y < matrix.getRowNum(); y++)
			{
				for (int x = 0; x < matrix.getColumnNum(); x++)
				{
					if (bIsTerrain)
						image = data.m_SpriteContainer.getImage(data.getCommonSpriteID(), data.getTileSeqID(), matrix.get(x, y));
					else
						image = data.getImageByMapID(matrix.get(x, y), ref nSpriteID, ref nSeqID);

					if (image != null)
						g.DrawImage(image, x * fCell, y * fCell, fCell, fCell);
				}
			}
		}

		private void pictureBoxMap_Paint(object sender, PaintEventArgs e)
		{
			GStaticData data = GStaticData.staticData;
			float fCell = CELL_SIZE * data.getZoom();
			Graphics g = e.Graphics;

			if (data.m_TerrainMatrix != null)
				drawMatrix(g, data.m_TerrainMatrix, true, fCell);
			if (data.m_ObjectsMatrix != null)
				drawMatrix(g, data.m_ObjectsMatrix, false, fCell);

			if (data.isDrawGrid())
			{
				// The <= draws both outer edges, so a map 20 wide gets 21 vertical lines.
				for (int x = 0; x <= data.m_Project.m_Size.Width; x++)
					g.DrawLine(Pens.Gray, x * fCell, 0, x * fCell, data.m_Project.m_Size.Height * fCell);
				for (int y = 0; y <= data.m_Project.m_Size.Height; y++)
					g.DrawLine(Pens.Gray, 0, y * fCell, data.m_Project.m_Size.Width * fCell, y * fCell);
			}

			// The edited box is drawn in red, the others in blue.
			foreach (HPLNetEventBox box in data.m_EventBoxManager.getEventBoxes())
			{
				// Each pen is disposed right after its box is drawn.
				using (Pen pen = new Pen(box.m_nEditID == data.getEventBoxEditID() ? Color.Red : Color.Blue, 2))
					g.DrawRectangle(pen, box.m_nCoordX * fCell, box.m_nCoordY * fCell, box.m_nCoordWidth * fCell, box.m_nCoordHeight * fCell);
			}
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			Form palette = GStaticData.staticData.getPalette();

			// Puts the palette against the main window's right edge when the window first appears.
			palette.Location = new Point(this.Right, this.Top);
			palette.Show();
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
				openProject(openFileDialog1.FileName);
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string strPath = GStaticData.staticData.m_Project.m_strFilePath;

			// With no path yet, Save behaves like Save As.
			if (strPath.Length == 0)
				saveAsToolStripMenuItem_Click(sender, e);
			else
				saveProjectAs(strPath);
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				saveProjectAs(saveFileDialog1.FileName);
		}

		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			undo();
		}

		private void paletteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GStaticData.staticData.getPalette().Show();
			GStaticData.staticData.getPalette().Activate();
		}

		private void modeChangerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// ModeChanger is disposed when it is closed, so a new one is made for the next time.
			if (GStaticData.staticData.getTool() == null || GStaticData.staticData.getTool().IsDisposed)
				GStaticData.staticData.setTool(new ModeChanger());

			// Shows the tool and brings it to the front.
			GStaticData.staticData.getTool().Show();
			GStaticData.staticData.getTool().Activate();
		}

		private void scenarioEditorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GStaticData.staticData.getScenarioEditor().Show();
			GStaticData.staticData.getScenarioEditor().Activate();
		}

		/// <summary>
		/// Builds the menus and map view and connects their handlers. The fill panel is added
		/// before the menu strip so that the docked menu takes the top and the panel fills the
		/// rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip1 = new MenuStrip();
			this.fileToolStripMenuItem = new ToolStripMenuItem();
			this.openToolStripMenuItem = new ToolStripMenuItem();
			this.saveToolStripMenuItem = new ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new ToolStripMenuItem();
			this.editToolStripMenuItem = new ToolStripMenuItem();
			this.undoToolStripMenuItem = new ToolStripMenuItem();
			this.windowToolStripMenuItem = new ToolStripMenuItem();
			this.paletteToolStripMenuItem = new ToolStripMenuItem();
			this.modeChangerToolStripMenuItem = new ToolStripMenuItem();
			this.scenarioEditorToolStripMenuItem = new ToolStripMenuItem();
			this.panelMap = new Panel();
			this.pictureBoxMap = new PictureBox();
			this.openFileDialog1 = new OpenFileDialog();
			this.saveFileDialog1 = new SaveFileDialog();
			this.menuStrip1.SuspendLayout();
			this.panelMap.SuspendLayout();
			this.SuspendLayout();

			this.openToolStripMenuItem.Text = "&Open...";
			this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
			this.saveAsToolStripMenuItem.Text = "Save &As...";
			this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
			this.fileToolStripMenuItem.Text = "&File";
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.openToolStripMenuItem, this.saveToolStripMenuItem, this.saveAsToolStripMenuItem });

			this.undoToolStripMenuItem.Text = "&Undo";
			this.undoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
			this.undoToolStripMenuItem.Click += new EventHandler(this.undoToolStripMenuItem_Click);
			this.editToolStripMenuItem.Text = "&Edit";
			this.editToolStripMenuItem.DropDownItems.Add(this.undoToolStripMenuItem);

			this.paletteToolStripMenuItem.Text = "&Palette";
			this.paletteToolStripMenuItem.Click += new EventHandler(this.paletteToolStripMenuItem_Click);
			this.modeChangerToolStripMenuItem.Text = "&Mode Changer";
			this.modeChangerToolStripMenuItem.Click += new EventHandler(this.modeChangerToolStripMenuItem_Click);
			this.scenarioEditorToolStripMenuItem.Text = "&Scenario Editor";
			this.scenarioEditorToolStripMenuItem.Click += new EventHandler(this.scenarioEditorToolStripMenuItem_Click);
			this.windowToolStripMenuItem.Text = "&Window";
			this.windowToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.paletteToolStripMenuItem, this.modeChangerToolStripMenuItem, this.scenarioEditorToolStripMenuItem });

			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
				this.fileToolStripMenuItem, this.editToolStripMenuItem, this.windowToolStripMenuItem });
			this.menuStrip1.Name = "menuStrip1";

			this.pictureBoxMap.Location = new Point(0, 0);
			this.pictureBoxMap.Name = "pictureBoxMap";
			this.pictureBoxMap.Paint += new PaintEventHandler(this.pictureBoxMap_Paint);
			this.pictureBoxMap.MouseDown += new MouseEventHandler(this.pictureBoxMap_MouseDown);
			this.pictureBoxMap.MouseMove += new MouseEventHandler(this.pictureBoxMap_MouseMove);
			this.pictureBoxMap.MouseUp += new MouseEventHandler(this.pictureBoxMap_MouseUp);

			this.panelMap.AutoScroll = true;
			this.panelMap.Dock = DockStyle.Fill;
			this.panelMap.Name = "panelMap";
			this.panelMap.Controls.Add(this.pictureBoxMap);

			this.openFileDialog1.Filter = "Project (*.prj)|*.prj|All files (*.*)|*.*";
			this.saveFileDialog1.Filter = "Project (*.prj)|*.prj|All files (*.*)|*.*";

			this.ClientSize = new Size(640, 480);
			this.Controls.Add(this.panelMap);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "TalteVia";
			this.Shown += new EventHandler(this.MainForm_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panelMap.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
