/*
 * Edits the scenario sets held in GStaticData.staticData.m_ScenarioManager, keyed by integer ID,
 * through three linked panes. Picking a row in listBoxScenarios rebuilds listBoxItem from that set
 * and selects its first item. That sets comboBox1 to the item's type and lays out the nine option
 * rows and the message box in setupField. Save parses the boxes back into the item with
 * setItemToData and writes the whole manager to the scenario file; item deletes and moves also
 * write at once. The code treats the combo index as the item type and keeps listBoxItem rows at
 * the same indices as the set's items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using HPLNetLib;

namespace TalteVia
{
    public partial class ScenarioEditor : Form
    {
        /// <summary>
        /// The order matters: InitializeComponent creates the controls that every later call uses.
        /// The save dialog and the title then take the current scenario path, and firstSetup fills
        /// the type combo and the scenario list. Nothing is selected afterwards, so the item list
        /// starts empty.
        /// </summary>
        public ScenarioEditor()
        {
            InitializeComponent();
            saveFileDialog1.FileName = GStaticData.staticData.getScenarioFilePath();
            setupTitle();
            firstSetup();
        }

        void listBoxScenarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no scenario row is selected, for example right after firstSetup clears and
            // refills the list.
            int id = getSelectedID();
            if (id < 0)
            {
                return;
            }
            // The item rows are rebuilt from scratch so that row i always shows item i of the set,
            // which getSelectedItem and the item buttons rely on.
            listBoxItem.Items.Clear();

            // 再リスト更新.
            HPLNetScenarioSet set = null;
            String title = null;
            set = GStaticData.staticData.m_ScenarioManager.getSet(id);
            for (int i = 0; i < set.getItems().Count; i++)
            {
                HPLNetScenarioItem item = set.getItem(i);
                title = getItemString(item);
                listBoxItem.Items.Add(title);
            }

            // 最初のアイテムを選択.
            if (set.getItems().Count > 0)
            {
                // Moving the selection from -1 to 0 fires listBoxItem_SelectedIndexChanged, which
                // loads the first item into the combo and the fields. An empty set leaves no item
                // selected.
                listBoxItem.SelectedIndex = 0;
            }
            // Shows the selected ID so the Change ID button can read an edited value from the same
            // box.
            textBoxID.Text = String.Format("{0}", id);
        }

        /// <summary>
        /// Asks for a new scenario ID and returns it, or a negative code: -1 when the dialog is
        /// cancelled, -2 when the text is not an integer, -3 when the ID is already in the manager.
        /// Callers only test id &lt; 0, so a typed negative ID is treated the same as a failure and
        /// only IDs from 0 up can be added.
        /// </summary>
        int getNewID()
        {
            InputDialog dialog = null;
            int id;
            String res;
            HPLNetScenarioSet set = null;
            String msg = null;
            dialog = new InputDialog();
            dialog.setLabel("追加するID");
            dialog.setDefaultText("0");
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return -1;
            }
            id = 0;
            res = dialog.getResult();
            try
            {
                // Convert.ToInt32 throws FormatException for text such as "abc" and
                // OverflowException for values beyond the Int32 range; both end up in the catch
                // below.
                id = Convert.ToInt32(res);
            }
            catch (Exception e2)
            {
                msg = String.Format("Invalid input[{0}]:{1}", dialog.getResult(), e2.Message);
                MessageBox.Show(msg);
                return -2;
            }
           
            // 被りがないかどうか.
            set = GStaticData.staticData.m_ScenarioManager.getSet(id);
            if (set != null)
            {
                msg = String.Format("ID[{0}] is already registered", id);
                MessageBox.Show(msg);
                return -3;
            }

            return id;
        }
        /// <summary>
        /// Adds an empty set under a new ID, then rebuilds the scenario list so the new row appears
        /// in sorted position. After the rebuild no scenario is selected. Nothing is written to the
        /// file here.
        /// </summary>
        void buttonScenarioInsert_Click(object sender, EventArgs e)
        {
            HPLNetScenarioSet set=null;
            List<String> comments = null;
            int id = getNewID();
            if (id < 0) return;
            set= new HPLNetScenarioSet();
            comments = new List<string>();
            // The new set starts with a single empty comment string.
            comments.Add("");
            GStaticData.staticData.m_ScenarioManager.add(id, set, comments);
            firstSetup();
        }
        void buttonScenarioDelete_Click(object sender, EventArgs e)
        {
            int id = getSelectedID();
            if (id < 0)
            {
                return;
            }
            // Nothing is removed unless the user presses OK.
            if (MessageBox.Show("Are you sure to delete selected scenario?", "confirmation",
                MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            GStaticData.staticData.m_ScenarioManager.remove(id);

            // Only the scenario row is removed here; the list is not rebuilt, so the other rows
            // keep their positions.
            HPLNetListBoxTool.deleteItem(listBoxScenarios, listBoxScenarios.SelectedIndex);



        }
        /// <summary>
        /// Moves the selected set and its comments from the selected ID to the ID typed in
        /// textBoxID. Typing the current ID is refused as "already registered", because getSet
        /// finds the set itself.
        /// </summary>
        void buttonScenarioChangeID_Click(object sender, EventArgs e)
        {
            int id = getSelectedID();
            int newID;
            String msg = null;
            HPLNetScenarioManager manager = GStaticData.staticData.m_ScenarioManager;
            if (id < 0)
            {
                return;
            }
            try
            {
                // Non-numeric or out-of-range text is reported and nothing changes.
                newID = Convert.ToInt32(textBoxID.Text);
            }
            catch (Exception e2)
            {
                msg = String.Format("Invalid input[{0}]:{1}", textBoxID.Text, e2.Message);
                MessageBox.Show(msg);
                return;
            }
            // IDs must stay unique in the manager, as getNewID refuses them.
            if (manager.getSet(newID) != null)
            {
                msg = String.Format("ID[{0}] is already registered", newID);
                MessageBox.Show(msg);
                return;
            }
            // The set and comments are fetched before remove, since remove drops them from the
            // manager; they are then added back under newID.
            HPLNetScenarioSet set = manager.getSet(id);
            List<String> comments = manager.getComments(id);
            manager.remove(id);
            manager.add(newID, set, comments);
            // The rebuild clears the selection. Selecting the row for newID fires
            // listBoxScenarios_SelectedIndexChanged, which reloads the items and the ID box.
            firstSetup();
            selectEventByIndex(getListIndexByID(newID));
        }

        /**
         * 種類コンボ(初回のみ)とシナリオ一覧を作り直し、アイテム一覧を空にする.
         */
        public void firstSetup()
        {
            // firstSetup runs again after insert, ID change and file change; the check fills the
            // combo only once, so the type names are not added twice.
            if (comboBox1.Items.Count == 0)
            {
                // The combo index is the item type, so the names go in value order.
                foreach (HPLNetScenarioItem.EDataType type in Enum.GetValues(typeof(HPLNetScenarioItem.EDataType)))
                {
                    comboBox1.Items.Add(type.ToString());
                }
            }
            listBoxScenarios.Items.Clear();
            // The IDs are sorted so that the rows appear in ascending ID order, e.g. IDs 30, 5 and
            // 12 give rows for 5, 12 and 30.
            List<int> ids = new List<int>(GStaticData.staticData.m_ScenarioManager.getSets().Keys);
            ids.Sort();
            foreach (int id in ids)
            {
                // Each row's text is built from the ID and a summary. getScenarioIDFromString
                // later turns that text back into the ID, so the two formats must match.
                listBoxScenarios.Items.Add(GStaticData.staticData.getScenarioIDString(id,
                    GStaticData.staticData.getScenarioAbstract(id)));
            }
            // Clearing the scenario list drops its selection, so the old item rows would no longer
            // belong to any selected set.
            listBoxItem.Items.Clear();
        }

        /**
         * アイテム一覧の行: 種類のキーワードで始まるアイテムの行.
         */
        String getItemString(HPLNetScenarioItem item)
        {
            return item.ToString();
        }

        void buttonScenarioUp_Click(object sender, EventArgs e)
        {
        }

        void buttonScenarioDown_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lays the option rows out for the type chosen in comboBox1 and copies the item's values
        /// into them. labels[i] and texts[i] form row i+1, and labelNum counts how many leading
        /// rows are shown. For example eSE sets labelNum to 2, which shows rows 1 and 2 and hides
        /// rows 3 to 9. A type with no case keeps labelNum at 9 and shows all nine rows with
        /// whatever text they held.
        /// </summary>
        void setupField(HPLNetScenarioItem item)
        {
            Label[] labels = {
                        labelOpt1, labelOpt2, labelOpt3, labelOpt4, labelOpt5,
                        labelOpt6, labelOpt7, labelOpt8, labelOpt9 };
            int labelNum = 9;
            TextBox[] texts = {textBoxOpt1, textBoxOpt2, textBoxOpt3, textBoxOpt4, textBoxOpt5,
                        textBoxOpt6, textBoxOpt7, textBoxOpt8, textBoxOpt9};
            int i;
            // The layout follows the combo, not the item, so callers set comboBox1 first;
            // listBoxItem_SelectedIndexChanged and buttonFromLine_Click both do this.
            switch (comboBox1.SelectedIndex)
            {
                case (int)HPLNetScenarioItem.EDataType.eTalk:
                case (int)HPLNetScenarioItem.EDataType.eEmotion:
                case (int)HPLNetScenarioItem.EDataType.eSelect:
                    groupBoxText.Text = "Talk/Emotion/Select";
                    labelOpt1.Text = "Left Sprite ID";
                    textBoxOpt1.Text = Convert.ToString(item.m_TalkEmotion.m_Left.m_nSpriteID);
                    
                    labelOpt2.Text = "Left SeqID";
                    textBoxOpt2.Text = Convert.ToString(item.m_TalkEmotion.m_Left.m_nSequenceID);

                    labelOpt3.Text = "Right Sprite ID";
                    textBoxOpt3.Text = Convert.ToString(item.m_TalkEmotion.m_Right.m_nSpriteID);

                    labelOpt4.Text = "Right Seq ID";
                    textBoxOpt4.Text = Convert.ToString(item.m_TalkEmotion.m_Right.m_nSequenceID);

                    // Talk and select items share the first four rows with emotion items. Only
                    // emotion items read the three extra emotion values, so talk and select show
                    // labelNum 4.
                    if (item.getType() == (int)HPLNetScenarioItem.EDataType.eEmotion)
                    {
                        // Emotionだけ (eキャラが常に表示される)
                        labelOpt5.Text = "Emotion Sprite ID";
                        textBoxOpt5.Text = Convert.ToString(item.m_TalkEmotion.m_nEmotionSpriteID);

                        labelOpt6.Text = "Emotion Seq ID";
                        textBoxOpt6.Text = Convert.ToString(item.m_TalkEmotion.m_nEmotionSequenceID);
                        
                        labelOpt7.Text = "Emotion Face Index";
                        textBoxOpt7.Text = Convert.ToString(item.m_TalkEmotion.m_nEmotionFaceIndex);
                        labelNum = 7;
                    }
                    else
                    {
                        labelNum = 4;
                    }


                    // メッセージ設定.
                    textBoxMessages.Clear();
                    // The messages are joined with "\r\n", the same separator setItemToData splits
                    // on. Messages "Hi" and "Bye" give the box text "Hi\r\nBye", which saves back
                    // as the same two messages. Other types leave the message box as it was.
                    for (i = 0; i < item.m_TalkEmotion.m_vecMessages.Count; i++)
                    {
                        if (i > 0) textBoxMessages.Text = textBoxMessages.Text+"\r\n";
                        textBoxMessages.Text = textBoxMessages.Text +item.m_TalkEmotion.m_vecMessages[i];
                    }
                    break;
                case (int)HPLNetScenarioItem.EDataType.eMap:
                    groupBoxText.Text = "Map";
                    labelOpt1.Text = "Scene ID";
                    textBoxOpt1.Text = Convert.ToString(item.m_Map.m_nSceneID);
                    
                    labelOpt2.Text = "Map ID";
                    textBoxOpt2.Text = Convert.ToString( item.m_Map.m_nMapIndex)
                        ;

                    // The arrays are 0-based, so labels[2] and texts[2] are the third row, the
                    // same controls as labelOpt3 and textBoxOpt3.
                    labels[2].Text = "Player Start Index";
                    texts[2].Text = Convert.ToString(item.m_Map.m_nPlayerPositionIndex);

                    labelNum = 3;
                    break;

                case (int)HPLNetScenarioItem.EDataType.eMusic:
                    groupBoxText.Text = "Music";
                    labels[0].Text = "Index";
                    texts[0].Text = Convert.ToString(item.m_Music.m_nIndex);
                    labelNum = 1;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eSE:
                    groupBoxText.Text = "SE";
                    labels[0].Text = "Index";
                    texts[0].Text = Convert.ToString(item.m_SE.m_nIndex);
                    labels[1].Text = "Wait frame num";
                    texts[1].Text = Convert.ToString(item.m_SE.m_nWaitFrameNum);

                    labelNum = 2;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eBG:
                    groupBoxText.Text = "BG";
                    labels[0].Text = "R";
                    texts[0].Text = Convert.ToString(item.m_BG.m_nR);
                    labels[1].Text = "G";
                    texts[1].Text = Convert.ToString(item.m_BG.m_nG);
                    labels[2].Text = "B";
                    texts[2].Text = Convert.ToString(item.m_BG.m_nB);
                    labelNum = 3;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eBGImage:
                    groupBoxText.Text = "BG Image";
                    labels[0].Text = "Normal seq ID";
                    texts[0].Text = Convert.ToString(item.m_BGImage.m_nNormalSequenceID);
                    labels[1].Text = "Mini seq ID";
                    texts[1].Text = Convert.ToString(item.m_BGImage.m_nMiniSequenceID);
                    labelNum = 2;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eAlpha:
                    groupBoxText.Text = "Dark alpha";
                    labels[0].Text = "Dark alpha";
                    texts[0].Text = Convert.ToString(item.m_Alpha.m_nDarkAlpha);
                    labelNum = 1;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eImage:
                    groupBoxText.Text = "Image";
                    labels[0].Text = "Sprite ID";
                    texts[0].Text = Convert.ToString(item.m_Image.m_nImageSpriteID);
                    labels[1].Text = "Sequence ID";
                    texts[1].Text = Convert.ToString(item.m_Image.m_nImageSequenceID);
                    labels[2].Text = "Left";
                    texts[2].Text = Convert.ToString(item.m_Image.m_nImageLeft);
                    labels[3].Text = "Top";
                    texts[3].Text = Convert.ToString(item.m_Image.m_nImageTop);
                    labels[4].Text = "Zoom";
                    texts[4].Text = Convert.ToString(item.m_Image.m_fImageRate);

                    labelNum = 5;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eUnlock:
                    groupBoxText.Text = "Unlock";
                    labels[0].Text = "Map index";
                    texts[0].Text = Convert.ToString(item.m_Unlock.m_nMapIndex);
                    labelNum = 1;
                    break;
                case (int)HPLNetScenarioItem.EDataType.eFade:
                    groupBoxText.Text = "Fade";
                    labels[0].Text = "Fade frame num";
                    texts[0].Text = Convert.ToString(item.m_Fade.m_nFadeFrameNum);
                    labels[1].Text = "Fade out(1) or in(-1)";
                    texts[1].Text = Convert.ToString(item.m_Fade.m_nFadeDirection);
                    labels[2].Text = "R";
                    texts[2].Text = Convert.ToString(item.m_Fade.m_nR);
                    labels[3].Text = "G";
                    texts[3].Text = Convert.ToString(item.m_Fade.m_nG);
                    labels[4].Text = "B";
                    texts[4].Text = Convert.ToString(item.m_Fade.m_nB);
                    labelNum = 5;
                    break;

                case (int)HPLNetScenarioItem.EDataType.eCreateObject:
                    groupBoxText.Text = "Create";
                    labels[0].Text = "Object type";
                    texts[0].Text = Convert.ToString(item.m_CreateObject.m_nObjectType);
                    labels[1].Text = "Type";
                    texts[1].Text = Convert.ToString(item.m_CreateObject.m_nType);
                    labels[2].Text = "Center X";
                    texts[2].Text = Convert.ToString(item.m_CreateObject.m_nCenterX);
                    labels[3].Text = "Center Y";
                    texts[3].Text = Convert.ToString(item.m_CreateObject.m_nCenterY);
                    labels[4].Text = "Velocity Angle X";
                    texts[4].Text = Convert.ToString(item.m_CreateObject.m_nVelocityAngleX);
                    labels[5].Text = "Velocity Angle Y";
                    texts[5].Text = Convert.ToString(item.m_CreateObject.m_nVelocityAngleY);
                    labels[6].Text = "Center option";
                    texts[6].Text = Convert.ToString(item.m_CreateObject.m_nCenterOption);
                    labels[7].Text = "Center option param";
                    texts[7].Text = Convert.ToString(item.m_CreateObject.m_nCenterOptionParam);
                    labels[8].Text = "Other params";
                    // setItemToData reads this box back by splitting on commas and parsing each
                    // piece, so the two must use the same separator.
                    texts[8].Text = HPLNetLibTool.getJoinedList(item.m_CreateObject.m_vecOtherParam,",");

                    labelNum = 9;
                    break;

            }
            

            // Rows are shown before the rest are hidden, so a row hidden by a shorter layout
            // becomes visible again when a longer one needs it.
            for (i = 0; i < labelNum; i++)
            {
                labels[i].Visible = true;
                texts[i].Visible = true;
            }
            if (labelNum < 9)
            {
                for (i = labelNum; i < 9; i++)
                {
                    labels[i].Visible = false;
                    texts[i].Visible = false;
                }
            }

            // textBoxLine gets the item's one-line text, which buttonFromLine_Click can parse back
            // into an item. The refresh repaints pictureBox1, whose Paint handler reads the
            // currently selected item.
            setupLineText(item);
            this.Refresh();
            // The form's Refresh does not reach the nested preview on every runtime.
            pictureBox1.Refresh();
        }
        void setupLineText(HPLNetScenarioItem item)
        {
            // A null item leaves textBoxLine unchanged rather than clearing it.
            if (item == null)
            {
                return;
            }
            textBoxLine.Text = item.ToString();
        }

        void setItemToData(HPLNetScenarioItem item)
        {
            // The combo index is used directly as the item type, so the combo entries must stay in
            // the same order as the type values; the cases here and in setupField rely on that
            // mapping.
            int type = comboBox1.SelectedIndex;
            // The type is written before any field is parsed, and the fields are then written one
            // at a time. A parse failure partway through therefore leaves the new type and the
            // earlier fields already in the item until the caller restores it.
            item.setType(type);
            switch (type)
            {
                case (int)HPLNetScenarioItem.EDataType.eTalk:
                case (int)HPLNetScenarioItem.EDataType.eEmotion:
                case (int)HPLNetScenarioItem.EDataType.eSelect:
                    // Convert.ToInt32 throws FormatException on non-numeric text and
                    // OverflowException outside the Int32 range; buttonSave_Click then puts the
                    // item back as it was.
                    item.m_TalkEmotion.m_Left.m_nSpriteID = Convert.ToInt32(textBoxOpt1.Text);
                    item.m_TalkEmotion.m_Left.m_nSequenceID = Convert.ToInt32(textBoxOpt2.Text);
                    item.m_TalkEmotion.m_Right.m_nSpriteID = Convert.ToInt32(textBoxOpt3.Text);
                    item.m_TalkEmotion.m_Right.m_nSequenceID = Convert.ToInt32(textBoxOpt4.Text);
                    if (type == (int)HPLNetScenarioItem.EDataType.eEmotion)
                    {
                        item.m_TalkEmotion.m_nEmotionSpriteID = Convert.ToInt32(textBoxOpt5.Text);
                        item.m_TalkEmotion.m_nEmotionSequenceID = Convert.ToInt32(textBoxOpt6.Text);
                        item.m_TalkEmotion.m_nEmotionFaceIndex = Convert.ToInt32(textBoxOpt7.Text);
                    }

                    // The old messages are dropped, and the box text is split into one message per
                    // line.
                    item.m_TalkEmotion.m_vecMessages.Clear();
                    List<String> lines = new List<string>();
                    HPLNetLibTool.splitByString(lines, textBoxMessages.Text, "\r\n");

                    for (int j = 0; j < lines.Count; j++ )
                    {
                        item.m_TalkEmotion.m_vecMessages.Add(lines[j]);
                    }
                    break;

                case (int)HPLNetScenarioItem.EDataType.eMap:
                    item.m_Map.m_nSceneID = Convert.ToInt32(textBoxOpt1.Text);
                    item.m_Map.m_nMapIndex = Convert.ToInt32(textBoxOpt2.Text);
                    item.m_Map.m_nPlayerPositionIndex = Convert.ToInt32(textBoxOpt3.Text);
                    break;

                case (int)HPLNetScenarioItem.EDataType.eMusic:
                    item.m_Music.m_nIndex = Convert.ToInt32(textBoxOpt1.Text);
                    break;

                case (int)HPLNetScenarioItem.EDataType.eSE:
                    item.m_SE.m_nIndex=Convert.ToInt32(textBoxOpt1.Text);
                    item.m_SE.m_nWaitFrameNum=Convert.ToInt32(textBoxOpt2.Text);
                    break;

                case (int)HPLNetScenarioItem.EDataType.eBG:
                    item.m_BG.m_nR=Convert.ToInt32(textBoxOpt1.Text);
                    item.m_BG.m_nG=Convert.ToInt32(textBoxOpt2.Text);
                    item.m_BG.m_nB=Convert.ToInt32(textBoxOpt3.Text);
                    break;
                case (int)HPLNetScenarioItem.EDataType.eBGImage:
                    item.m_BGImage.m_nNormalSequenceID=Convert.ToInt32(textBoxOpt1.Text);
                    item.m_BGImage.m_nMiniSequenceID=Convert.ToInt32(textBoxOpt2.Text);
                    break;
                    
                case (int)HPLNetScenarioItem.EDataType.eAlpha:
                    item.m_Alpha.m_nDarkAlpha = Convert.ToInt32(textBoxOpt1.Text);
                    break;

                case (int)HPLNetScenarioItem.EDataType.eImage:
                    item.m_Image.m_nImageSpriteID = Convert.ToInt32(textBoxOpt1.Text);
                    item.m_Image.m_nImageSequenceID=Convert.ToInt32(textBoxOpt2.Text);
                    item.m_Image.m_nImageLeft=Convert.ToInt32(textBoxOpt3.Text);
                    item.m_Image.m_nImageTop=Convert.ToInt32(textBoxOpt4.Text);
                    item.m_Image.m_fImageRate=(float)Convert.ToDouble(textBoxOpt5.Text);
                    break;

                case (int)HPLNetScenarioItem.EDataType.eUnlock:
                    item.m_Unlock.m_nMapIndex = Convert.ToInt32(textBoxOpt1.Text);
                    break;

                case (int)HPLNetScenarioItem.EDataType.eFade:
                    item.m_Fade.m_nFadeFrameNum = Convert.ToInt32(textBoxOpt1.Text);
                    item.m_Fade.m_nFadeDirection = Convert.ToInt32(textBoxOpt2.Text);
                    item.m_Fade.m_nR = Convert.ToInt32(textBoxOpt3.Text);
                    item.m_Fade.m_nG = Convert.ToInt32(textBoxOpt4.Text);
                    item.m_Fade.m_nB = Convert.ToInt32(textBoxOpt5.Text);
                    break;
                case (int)HPLNetScenarioItem.EDataType.eCreateObject:
                    item.m_CreateObject.m_nObjectType=Convert.ToInt32(textBoxOpt1.Text);
                    item.m_CreateObject.m_nType = Convert.ToInt32(textBoxOpt2.Text);
                    item.m_CreateObject.m_nCenterX=Convert.ToInt32(textBoxOpt3.Text);
                    item.m_CreateObject.m_nCenterY=Convert.ToInt32(textBoxOpt4.Text);
                    item.m_CreateObject.m_nVelocityAngleX=Convert.ToInt32(textBoxOpt5.Text);
                    item.m_CreateObject.m_nVelocityAngleY=Convert.ToInt32(textBoxOpt6.Text);
                    item.m_CreateObject.m_nCenterOption=Convert.ToInt32(textBoxOpt7.Text);
                    item.m_CreateObject.m_nCenterOptionParam=Convert.ToInt32(textBoxOpt8.Text);
                    // The old list is cleared before parsing, so a bad piece leaves only the
                    // pieces before it in the list.
                    item.m_CreateObject.m_vecOtherParam.Clear();
                    // An empty text box, as setupField shows an empty list, means no other params.
                    String [] aryParams=textBoxOpt9.Text.Length == 0 ? new String[0] : textBoxOpt9.Text.Split(',');
                    // Each piece goes through Convert.ToInt32, which accepts surrounding spaces:
                    // "3, 7" gives 3 and 7, while "3,,7" has an empty piece that throws
                    // FormatException.
                    for(int i=0;i<aryParams.Length;i++){
                        item.m_CreateObject.m_vecOtherParam.Add(Convert.ToInt32
                            (aryParams[i]));
                    }
                    break;

            }
        }
        /// <summary>
        /// Writes the whole scenario manager, not just the current set, to the current scenario
        /// path. A null or empty path skips the write without a message. In this form it is called
        /// after item save, delete and move; scenario insert, delete and ID change do not call it.
        /// </summary>
        void saveCommon()
        {
            String path = null;
            path = GStaticData.staticData.getScenarioFilePath();
            if (path == null)
            {
                return;
            }
            if (path.Equals(""))
            {
                return;
            }
            GStaticData.staticData.m_ScenarioManager.save(path);
        }

        void listBoxItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index;
            HPLNetScenarioItem item = null;
            HPLNetScenarioSet set = null;
            int id = getSelectedID();
            if (id < 0)
            {
                return;
            }
            // Clearing listBoxItem resets the selection to -1, which this check turns into a
            // no-op.
            index = listBoxItem.SelectedIndex;
            if ((index < 0) || (index >= listBoxItem.Items.Count))
            {
                return;
            }
            set = GStaticData.staticData.m_ScenarioManager.getSet(id);
            if (set == null)
            {
                return;
            }

            item = set.getItem(index);

            // Setting the combo fires comboBox1_SelectedIndexChanged. That handler finds the
            // item's type already equal to the new index and returns, so the fields are filled
            // only once, by setupField below.
            comboBox1.SelectedIndex = item.getType();
            setupField(item);

        }

        /// <summary>
        /// Inserts a default item before the selected row, in both the set and the list at the same
        /// index. With no row selected it appends instead through buttonItemAdd_Click. The new item
        /// is not written to the file until a later save.
        /// </summary>
        void buttonItemInsert_Click(object sender, EventArgs e)
        {
            int index;
            HPLNetScenarioItem item = null;
            HPLNetScenarioSet set = null;
            String title = null;
            set = getSelectedSet();
            if (set == null)
            {
                return;
            }
            index = listBoxItem.SelectedIndex;
            item = new HPLNetScenarioItem();
            title = getItemString(item);
            if ( (index < 0) || (index >= listBoxItem.Items.Count) )
            {
                buttonItemAdd_Click(sender, e);
            }
            else
            {
                set.getItems().Insert(index, item);
                listBoxItem.Items.Insert(index, title);
            }
        }

        void buttonItemDelete_Click(object sender, EventArgs e)
        {
            int index;
            HPLNetScenarioSet set = null;
            set = getSelectedSet();
            if (set == null)
            {
                return;
            }
            index = listBoxItem.SelectedIndex;
            if ((index < 0) || (index >= listBoxItem.Items.Count))
            {
                return;
            }
            // The item and its row are removed at the same index, so the rows stay in step with
            // the set before the file is written.
            set.getItems().RemoveAt(index);
            listBoxItem.Items.RemoveAt(index);
            saveCommon();
        }

        void buttonItemUp_Click(object sender, EventArgs e)
        {
            int index;
            HPLNetScenarioSet set = null;
            HPLNetScenarioItem item = null;
            set = getSelectedSet();
            if (set == null)
            {
                return;
            }
            index = listBoxItem.SelectedIndex;
            // Index 0 is refused because the top item cannot move up. For index 3, the item is
            // taken out and reinserted at 2, and moveItem shifts its row the same way.
            if ((index < 1) || (index >= listBoxItem.Items.Count))
            {
                return;
            }
            item = set.getItem(index);
            set.getItems().RemoveAt(index);
            set.getItems().Insert(index - 1, item);
            HPLNetListBoxTool.moveItem(listBoxItem, index, -1);
            saveCommon();

        }

        void buttonItemDown_Click(object sender, EventArgs e)
        {
            int index;
            HPLNetScenarioSet set = null;
            HPLNetScenarioItem item = null;
            set = getSelectedSet();
            if (set == null)
            {
                return;
            }
            index = listBoxItem.SelectedIndex;
            // The last row cannot move down: with 5 rows, index 4 fails the Count-1 test and
            // nothing moves.
            if ((index < 0) || (index >= listBoxItem.Items.Count-1))
            {
                return;
            }
            item = set.getItem(index);
            set.getItems().RemoveAt(index);
            set.getItems().Insert(index + 1, item);
            HPLNetListBoxTool.moveItem(listBoxItem, index, 1);
            saveCommon();
        }

        void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            HPLNetScenarioItem item = null;
            item = getSelectedItem();
            if (item == null)
            {
                return;
            }

            // The early return stops the re-layout when listBoxItem_SelectedIndexChanged sets the
            // combo to the type the item already has.
            if (item.getType() == comboBox1.SelectedIndex)
            {
                return;
            }
            // The type changes on the in-memory item at once, before any save. setupField reads
            // item.getType() for the emotion rows, so the type is set before the layout.
            item.setType(comboBox1.SelectedIndex);
            setupField(item);
        }

        void buttonSave_Click(object sender, EventArgs e)
        {
            HPLNetScenarioItem item = null;
            item = getSelectedItem();
            if (item == null)
            {
                MessageBox.Show("Select item first.");
                return;
            }
            // A field that is not a number leaves the item as it was.
            String line = item.ToString();
            try
            {
                setItemToData(item);
            }
            catch (Exception)
            {
                item.setup(line);
                MessageBox.Show("Invalid data");
                return;
            }
            // After a good parse the line box is updated to match, and the file is written.
            setupLineText(item);
            saveCommon();
        }
        /// <summary>
        /// Refills the fields from the item in memory, dropping edits not yet saved. A type change
        /// made through the combo was already applied to the item, so revert keeps it.
        /// </summary>
        void buttonRevert_Click(object sender, EventArgs e)
        {
            HPLNetScenarioItem item = null;
            item = getSelectedItem();
            if (item == null)
            {
                return;
            }
            setupField(item);
        }
        void buttonChange_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A file that fails to load throws before the path changes, and the editor stays as it
            // was.
            try
            {
                GStaticData.staticData.changeScenarioFilePath(openFileDialog1.FileName);
            }
            catch (Exception)
            {
                return;
            }
            // The save dialog and the title follow the new path, and the lists are rebuilt from
            // the newly loaded manager.
            saveFileDialog1.FileName = GStaticData.staticData.getScenarioFilePath();
            setupTitle();
            firstSetup();
        }

        void buttonFromLine_Click(object sender, EventArgs e)
        {
            HPLNetScenarioItem item = null;
            item = new HPLNetScenarioItem();
            try
            {
                // The line is parsed before any selection is checked, so bad text is reported even
                // when no item row is selected.
                item.setup(textBoxLine.Text);
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid data");
                return;
            }
            // 書き換え.
            int index = listBoxItem.SelectedIndex;
            if ((index < 0) || (index >= listBoxItem.Items.Count))
            {
                return;
            }
            HPLNetScenarioSet set = getSelectedSet();
            if (set == null)
            {
                return;
            }
            // The parsed item replaces the one at the selected index in the set. It reaches the
            // file only through a later save, delete or move.
            set.getItems()[index] = item;

            // 表示.
            // setupField lays the fields out for the combo's type, so the combo follows the item.
            comboBox1.SelectedIndex = item.getType();
            setupField(item);
        }

        void textBoxOpt3_TextChanged(object sender, EventArgs e)
        {
        }

        int getSelectedID()
        {
            int index;
            String line = null;
            index = listBoxScenarios.SelectedIndex;
            if ((index < 0) || (index >= listBoxScenarios.Items.Count))
            {
                return -1;
            }
            // 数字だけ切り出す.
            line = (String)listBoxScenarios.Items[index];
            // The row text is converted back into the ID with the same helper that
            // getListIndexByID and getIDFromListIndex use.
            return GStaticData.staticData.getScenarioIDFromString(line);
        }

        HPLNetScenarioSet getSelectedSet()
        {
            // Returns null unless a scenario is selected; callers that need an item row check the
            // item selection themselves.
            int id;
            HPLNetScenarioSet set = null;
            id = getSelectedID();
            if (id < 0)
            {
                return null;
            }
            set = GStaticData.staticData.m_ScenarioManager.getSet(id);
            return set;
        }
        HPLNetScenarioItem getSelectedItem()
        {
            int index;
            HPLNetScenarioSet set = null;
            HPLNetScenarioItem item = null;
            set = getSelectedSet();
            if (set == null)
            {
                return null;
            }
            index = listBoxItem.SelectedIndex;
            if ((index < 0) || (index >= listBoxItem.Items.Count))
            {
                return null;
            }
            // This relies on listBoxItem rows matching the set's items index by index, which every
            // item button keeps.
            item = set.getItem(index);
            return item;
        }

        void pictureBox1_Paint(object sender, PaintEventArgs e)
        {

            HPLNetScenarioItem item = null;
            item = getSelectedItem();
            if (item == null)
            {
                return;
            }
            // Only emotion items show a preview; other types return without touching
            // pictureBox1.Image.
            if (item.getType() != (int)HPLNetScenarioItem.EDataType.eEmotion)
            {
                return;
            }

            Image image = null;
            // The image is looked up from the emotion sprite and sequence IDs of the item as it is
            // in memory, including changes from the last save.
            image = GStaticData.staticData.m_SpriteContainer.getImage(item.m_TalkEmotion.m_nEmotionSpriteID,
                item.m_TalkEmotion.m_nEmotionSequenceID, 0);
            pictureBox1.Image = image;

        }



        /**
         * Formを閉じるとき.
         * 
         */
        void ScenarioEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps the form, its selections and its lists alive,
            // so it can be shown again without rebuilding.
            e.Cancel = true;
            this.Visible = false;
        }

        /**
         * 外部クラスからのリストボックス選択.
         */
        public void selectEventByIndex(int nIndex)
        {
            // Setting the index fires listBoxScenarios_SelectedIndexChanged, which loads that
            // scenario's items. Passing -1, as getListIndexByID returns for an unknown ID, clears
            // the selection, and the handler then returns early.
            listBoxScenarios.SelectedIndex = nIndex;
        }

        /**
         * リストボックスから行を検索する.
         */
        public int getListIndexByID(int nID)
        {
            int i;
            int num = 0;
            String s;
            // A linear scan over the row texts; it returns the first row whose parsed ID equals
            // nID, or -1 when none does.
            for (i = 0; i < listBoxScenarios.Items.Count; i++)
            {
                s = (String)listBoxScenarios.Items[i];
                num = GStaticData.staticData.getScenarioIDFromString(s);
                if (nID == num)
                {
                    return i;
                }
            }
            return -1;
        }
        public int getIDFromListIndex(int nIndex)
        {
            String s = null;
            // Out-of-range indices return -1, the same "no ID" value getSelectedID uses.
            if ((nIndex < 0) || (nIndex >= listBoxScenarios.Items.Count))
            {
                return -1;
            }

            s = (String)listBoxScenarios.Items[nIndex];
            return GStaticData.staticData.getScenarioIDFromString(s);
        }
        /// <summary>
        /// Appends a default item to the end of the set and a row to the end of the list. The
        /// selection is not changed, and nothing is written to the file until a later save, delete
        /// or move.
        /// </summary>
        void buttonItemAdd_Click(object sender, EventArgs e)
        {
            HPLNetScenarioItem item = null;
            HPLNetScenarioSet set = null;
            String title = null;
            set = getSelectedSet();
            if (set == null)
            {
                return;
            }
            item = new HPLNetScenarioItem();
            title = getItemString(item);
            set.add(item);
            listBoxItem.Items.Add(title);

        }
    }
}
