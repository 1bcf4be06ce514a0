/*
 * Tool window whose tabs choose both the layer the map edits and the ID that painting puts down.
 * It reads everything from the shared GStaticData instance. A tab change sets the layer through
 * m_aryTabLayers and has the main form redrawn. A click maps a point to a grid slot, then to an
 * ID, and passes it to GStaticData, which calls setSelectedID back here. Picture sizes are
 * recomputed on each Refresh. The event tab's scenario list is rebuilt when the window is
 * activated or that tab is chosen, and Save writes the event boxes to the path shown in the label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
	/// <summary>
	/// Holds only the status enum; callers pass its values cast to int.
	/// </summary>
	public class PaletteData
	{
		/// <summary>
		/// State of the event-box file shown on the palette's event tab.
		/// </summary>
		public enum PaletteStatus
		{
			EVENT_BOX_CHANGE,
			EVENT_BOX_SAVED
		}
	}

	/// <summary>
	/// Tool window with four tabs: 0 terrain tiles, 1 map items that are not enemies, 2 enemies,
	/// 3 event boxes. Tiles and objects are laid out getColumnPerRow() to a row at the palette zoom,
	/// and a click selects the ID under it.
	/// </summary>
	public class Palette : Form
	{
		private TabControl tabControl1;
		private TabPage tabPageTerrain;
		private TabPage tabPageObjects;
		private TabPage tabPageEnemies;
		private TabPage tabPageEvent;
		private PictureBox pictureBoxTerrain;
		private PictureBox pictureBoxObjects;
		private PictureBox pictureBoxEnemies;
		private ListBox listBoxEvents;
		private Label labelEventBoxFile;
		private Label labelEventBoxStatus;
		private Button buttonSaveEventBox;

		// The layer each tab edits, by tab index.
		private static readonly int[] m_aryTabLayers = { GCommon.LAYER_TERRAIN, GCommon.LAYER_OBJECTS, GCommon.LAYER_OBJECTS, MainForm.LAYER_EVENT_BOX };

		/// <summary>
		/// The order matches tab indices 0 to 2, so Array.IndexOf on a sender gives its tab; the
		/// event tab has no picture.
		/// </summary>
		private PictureBox[] m_aryPictureBoxes;

		/// <summary>
		/// Local copy of the selected ID, used to draw the red frame.
		/// </summary>
		private int m_nSelectedID;

		public Palette()
		{
			InitializeComponent();

			m_aryPictureBoxes = new PictureBox[] { pictureBoxTerrain, pictureBoxObjects, pictureBoxEnemies };
			m_nSelectedID = GStaticData.staticData.getSelectedID();
			setupPictureSize();
		}

		public int getTabIndex()
		{
			return tabControl1.SelectedIndex;
		}

		public void setTabIndex(int nIndex)
		{
			// A different index raises SelectedIndexChanged, which also switches the layer.
			tabControl1.SelectedIndex = nIndex;
		}

		/// <summary>
		/// Marks the given ID; GStaticData.setSelectedID calls this and then redraws the palette.
		/// </summary>
		public void setSelectedID(int nID)
		{
			m_nSelectedID = nID;
		}

		public void setupEventBoxFilePath()
		{
			labelEventBoxFile.Text = GStaticData.staticData.getEventBoxFilePath();
		}

		public void setEventBoxFileStatus(int nStatus)
		{
			if (nStatus == (int)PaletteData.PaletteStatus.EVENT_BOX_CHANGE)
				labelEventBoxStatus.Text = "Changed";
			else
				labelEventBoxStatus.Text = "Saved";
		}

		/// <summary>
		/// The row picked on the event tab, or -1; GStaticData.getEventIDFromIndex turns it into a
		/// scenario ID.
		/// </summary>
		public int getEventIndex()
		{
			return listBoxEvents.SelectedIndex;
		}

		public override void Refresh()
		{
			// Sizes are recomputed before the repaint, so a change of zoom or columns per row
			// takes effect here.
			setupPictureSize();
			base.Refresh();

			// A form's Refresh does not reach the pictures inside the tab pages on every runtime.
			foreach (PictureBox pictureBox in m_aryPictureBoxes)
				pictureBox.Refresh();
		}

		/// <summary>
		/// The IDs a tab shows, in layout order: tile frames of the common sprite's tile sequence, or
		/// map IDs in ascending order.
		/// </summary>
		private List<int> getItemIDs(int nTabIndex)
		{
			GStaticData data = GStaticData.staticData;
			List<int> aryIDs = new List<int>();

			if (nTabIndex == 0)
			{
				// Frames are probed until getImage returns null; a sequence of 12 frames gives IDs
				// 0 to 11, and an empty one gives none.
				for (int i = 0; data.m_SpriteContainer.getImage(data.getCommonSpriteID(), data.getTileSeqID(), i) != null; i++)
					aryIDs.Add(i);
			}
			else
			{
				foreach (MapItem item in data.m_mapMapItems.Values)
				{
					// Enemy items go to tab 2 and all others to tab 1.
					if ((item.getObjectType() == MapItem.TYPE_ENEMY) == (nTabIndex == 2))
						aryIDs.Add(item.getMapID());
				}
				// Dictionary order is not defined, so sorting keeps the layout the same for
				// painting and for hit-testing.
				aryIDs.Sort();
			}

			return aryIDs;
		}

		private Image getItemImage(int nTabIndex, int nID)
		{
			GStaticData data = GStaticData.staticData;
			int nSpriteID = -1;
			int nSeqID = -1;

			if (nTabIndex == 0)
				return data.m_SpriteContainer.getImage(data.getCommonSpriteID(), data.getTileSeqID(), nID);

			return data.getImageByMapID(nID, ref nSpriteID, ref nSeqID);
		}

		private int getCellSize()
		{
			// The cast truncates, so a palette zoom of 0.75 gives 24 px cells.
			return (int)(MainForm.CELL_SIZE * GStaticData.staticData.getZoomPalette());
		}

		/// <summary>
		/// The ID under a point of a tab's picture, or -1 where there is none.
		/// </summary>
		private int getIDAt(int nTabIndex, int nX, int nY)
		{
			List<int> aryIDs = getItemIDs(nTabIndex);
			int nColumnPerRow = GStaticData.staticData.getColumnPerRow();
			int nColumn = nX / getCellSize();
			int nIndex = (nY / getCellSize()) * nColumnPerRow + nColumn;

			// Example: with 8 per row and 32 px cells, (70,40) gives column 2, row 1 and index 10.
			// The column check stops a click right of the last column from wrapping into the next
			// row.
			if (nColumn >= nColumnPerRow || nIndex >= aryIDs.Count)
				return -1;

			return aryIDs[nIndex];
		}

		private void setupPictureSize()
		{
			int nColumnPerRow = GStaticData.staticData.getColumnPerRow();
			int nCount = 0;

			for (int i = 0; i < m_aryPictureBoxes.Length; i++)
			{
				nCount = getItemIDs(i).Count;
				m_aryPictureBoxes[i].Size = new Size(nColumnPerRow * getCellSize() + 1,
					((nCount + nColumnPerRow - 1) / nColumnPerRow) * getCellSize() + 1);
			}
		}

		private void setupEventList()
		{
			GStaticData data = GStaticData.staticData;
			int nIndex = listBoxEvents.SelectedIndex;
			int nID = 0;

			// The rows are the Scenario Editor's, so a row index here is a row index there.
			listBoxEvents.Items.Clear();
			for (int i = 0; (nID = data.getEventIDFromIndex(i)) >= 0; i++)
				listBoxEvents.Items.Add(data.getScenarioIDString(nID, data.getScenarioAbstract(nID)));

			// The old selection is kept only while that row still exists; -1 stays unselected.
			if (nIndex < listBoxEvents.Items.Count)
				listBoxEvents.SelectedIndex = nIndex;
		}

		private void pictureBox_Paint(object sender, PaintEventArgs e)
		{
			int nTabIndex = Array.IndexOf(m_aryPictureBoxes, sender);
			List<int> aryIDs = getItemIDs(nTabIndex);
			int nColumnPerRow = GStaticData.staticData.getColumnPerRow();
			int nCell = getCellSize();
			Image image = null;

			for (int i = 0; i < aryIDs.Count; i++)
			{
				Rectangle rcCell = new Rectangle((i % nColumnPerRow) * nCell, (i / nColumnPerRow) * nCell, nCell, nCell);

				image = getItemImage(nTabIndex, aryIDs[i]);
				if (image != null)
					e.Graphics.DrawImage(image, rcCell);

				if (GStaticData.staticData.m_bIsShowGridPalette)
					e.Graphics.DrawRectangle(Pens.Gray, rcCell);

				if (aryIDs[i] == m_nSelectedID)
				{
					// Shrinks the frame by one pixel so the red frame sits inside the grey grid
					// line.
					rcCell.Inflate(-1, -1);
					e.Graphics.DrawRectangle(Pens.Red, rcCell);
				}
			}
		}

		private void pictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			int nID = getIDAt(Array.IndexOf(m_aryPictureBoxes, sender), e.X, e.Y);

			// -1 means empty space, so the selection is left as it was.
			if (nID >= 0)
				GStaticData.staticData.setSelectedID(nID, true);
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			GStaticData.staticData.setLayer(m_aryTabLayers[tabControl1.SelectedIndex]);

			// Only the event tab needs its list rebuilt here.
			if (tabControl1.SelectedIndex == 3)
				setupEventList();

			GStaticData.staticData.refreshForm();
		}

		private void Palette_Activated(object sender, EventArgs e)
		{
			// Rebuilt on each activation so that scenarios edited in the Scenario Editor meanwhile
			// appear.
			setupEventList();
		}

		private void buttonSaveEventBox_Click(object sender, EventArgs e)
		{
			// An empty label means no event-box path was set, because openProject sets it only for
			// a project with a path.
			if (labelEventBoxFile.Text.Length == 0)
				return;

			// save shows its own message when the file cannot be written.
			try
			{
				GStaticData.staticData.m_EventBoxManager.save(labelEventBoxFile.Text);
			}
			catch (Exception)
			{
				return;
			}

			// Reached only when save did not throw.
			setEventBoxFileStatus((int)PaletteData.PaletteStatus.EVENT_BOX_SAVED);
		}

		private void Palette_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing only hides the palette; Window > Palette shows it again.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Other close reasons, such as the application exiting, close the palette
				// normally.
				e.Cancel = true;
				this.Visible = false;
			}
		}

		/// <summary>
		/// Tabs are added in the order that m_aryTabLayers indexes them. Each picture is added to
		/// its page before the loop, so Parent is already the TabPage when it is cast.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.tabPageTerrain = new TabPage();
			this.tabPageObjects = new TabPage();
			this.tabPageEnemies = new TabPage();
			this.tabPageEvent = new TabPage();
			this.pictureBoxTerrain = new PictureBox();
			this.pictureBoxObjects = new PictureBox();
			this.pictureBoxEnemies = new PictureBox();
			this.listBoxEvents = new ListBox();
			this.labelEventBoxFile = new Label();
			this.labelEventBoxStatus = new Label();
			this.buttonSaveEventBox = new Button();
			this.SuspendLayout();

			this.tabPageTerrain.Text = "Terrain";
			this.tabPageObjects.Text = "Objects";
			this.tabPageEnemies.Text = "Enemies";
			this.tabPageEvent.Text = "Event";

			this.pictureBoxTerrain.Name = "pictureBoxTerrain";
			this.pictureBoxObjects.Name = "pictureBoxObjects";
			this.pictureBoxEnemies.Name = "pictureBoxEnemies";
			this.tabPageTerrain.Controls.Add(this.pictureBoxTerrain);
			this.tabPageObjects.Controls.Add(this.pictureBoxObjects);
			this.tabPageEnemies.Controls.Add(this.pictureBoxEnemies);
			foreach (PictureBox pictureBox in new PictureBox[] { pictureBoxTerrain, pictureBoxObjects, pictureBoxEnemies })
			{
				pictureBox.Location = new Point(0, 0);
				pictureBox.Paint += new PaintEventHandler(this.pictureBox_Paint);
				pictureBox.MouseDown += new MouseEventHandler(this.pictureBox_MouseDown);
				((TabPage)pictureBox.Parent).AutoScroll = true;
			}

			this.listBoxEvents.Dock = DockStyle.Fill;
			this.listBoxEvents.Name = "listBoxEvents";
			this.labelEventBoxFile.Dock = DockStyle.Top;
			this.labelEventBoxFile.Name = "labelEventBoxFile";
			this.labelEventBoxFile.Text = "";
			this.labelEventBoxStatus.Dock = DockStyle.Top;
			this.labelEventBoxStatus.Name = "labelEventBoxStatus";
			this.labelEventBoxStatus.Text = "";
			this.buttonSaveEventBox.Dock = DockStyle.Bottom;
			this.buttonSaveEventBox.Name = "buttonSaveEventBox";
			this.buttonSaveEventBox.Text = "Save";
			this.buttonSaveEventBox.Click += new EventHandler(this.buttonSaveEventBox_Click);
			this.tabPageEvent.Controls.Add(this.listBoxEvents);
			this.tabPageEvent.Controls.Add(this.labelEventBoxStatus);
			this.tabPageEvent.Controls.Add(this.labelEventBoxFile);
			this.tabPageEvent.Controls.Add(this.buttonSaveEventBox);

			this.tabControl1.Dock = DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.TabPages.Add(this.tabPageTerrain);
			this.tabControl1.TabPages.Add(this.tabPageObjects);
			this.tabControl1.TabPages.Add(this.tabPageEnemies);
			this.tabControl1.TabPages.Add(this.tabPageEvent);
			this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);

			this.ClientSize = new Size(300, 360);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "Palette";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Palette";
			this.Activated += new EventHandler(this.Palette_Activated);
			this.FormClosing += new FormClosingEventHandler(this.Palette_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
