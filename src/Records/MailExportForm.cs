/*
 * Exports selected archive entries into one of three kinds of output: a PST store, one file per
 * item in a chosen format, or a single MBOX file. Progress bars and labels report each item as it
 * goes. The user picks a mode with the radio buttons and an output folder with Browse, and Convert
 * then runs RunExport on a BackgroundWorker thread, which reaches the controls through Invoke when
 * InvokeRequired and through small nested holder classes. Form_Load must run first, because it
 * builds the default selection and the converter that loads each entry and turns its records into
 * MAPI items. In PST mode, OpenStorage, ResolveFolderPath and FindOrCreateFolder share
 * targetStorage and currentFolder, and CloseStorage disposes the store at the end of each run that
 * finds the archive file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System.IO;
using BrightIdeasSoftware;
using System.Threading;
using Aspose.Email;
using Microsoft.Exchange.WebServices.Data;
using SevenZip;
using Aspose.Email.Storage.Mbox;

namespace App.Records
{
    public class MailExportForm : System.Windows.Forms.Form
    {
        private IContainer components;
        /// <summary>
        /// conversionMode holds the StringTable value of the chosen format and selects the branch
        /// of RunExport. outputFolder keeps its GetText2 start value until BrowseButton_Click sets
        /// it, and ConvertButton_Click refuses to start while it does.
        /// </summary>
        String conversionMode, outputFolder;
        private Document document;
        private Thread workerThread;
        private ThreadStart workerStart;
        private Aspose.Email.Storage.Pst.PersonalStorage sourceStorage;
        /// <summary>
        /// The PST store of a PST-mode run. OpenStorage creates or opens it, ResolveFolderPath and
        /// FindOrCreateFolder walk its folders from RootFolder, and CloseStorage disposes it
        /// without clearing the field.
        /// </summary>
        private Aspose.Email.Storage.Pst.PersonalStorage targetStorage;
        /// <summary>
        /// Folder that PST-mode items are added to; FindOrCreateFolder sets and returns it, and
        /// when that walk fails at the start the earlier value comes back unchanged.
        /// </summary>
        private Aspose.Email.Storage.Pst.FolderInfo currentFolder;
        private String extraText, sourceName, targetName;
        /// <summary>
        /// stopRequested is set to 0 by each Convert click and to 1 when the user confirms exit.
        /// </summary>
        private int itemCount, stopRequested, errorCount;
        private string readerText;
        private System.IO.StreamWriter logWriter;
        /// <summary>
        /// Created once in Form_Load; RunExport uses it to load each archive entry and to turn its
        /// records into MAPI items, so Form_Load must have run before any export.
        /// </summary>
        private MailImport.MailConverter converter;
        /// <summary>
        /// RunExport reads this list by the positions in selectedIndices, and its Count sets the
        /// progress maximum of each branch.
        /// </summary>
        private List<ArchiveFileInfo> archiveEntries;
        /// <summary>
        /// Returns the list object itself, so a change a caller makes to its contents is what
        /// RunExport later reads.
        /// </summary>
        public List<ArchiveFileInfo> GetArchiveEntries()
        {
            return archiveEntries;
        }
        /// <summary>
        /// Replacing the list leaves selectedIndices as built from the old one until a selection
        /// handler runs again.
        /// </summary>
        public void SetArchiveEntries(List<ArchiveFileInfo> entries)
        {
            archiveEntries = entries;
        }
        private System.Windows.Forms.RadioButton pstRadioButton;
        private System.Windows.Forms.RadioButton emlRadioButton;
        private System.Windows.Forms.RadioButton msgRadioButton;
        private System.Windows.Forms.TextBox outputPathTextBox;
        private System.Windows.Forms.GroupBox modeGroupBox;
        private System.Windows.Forms.GroupBox locationGroupBox;
        private System.Windows.Forms.LinkLabel locationLinkLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.LinkLabel statusLinkLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label itemStatusLabel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.LinkLabel folderStatusLinkLabel;
        private System.Windows.Forms.LinkLabel modeLinkLabel;
        private System.Windows.Forms.RadioButton htmlRadioButton;
        private System.Windows.Forms.RadioButton mboxRadioButton;
        private System.Windows.Forms.RadioButton emlxRadioButton;
        private System.Windows.Forms.GroupBox selectionGroupBox;
        private System.Windows.Forms.RadioButton selectAllRadioButton;
        private System.Windows.Forms.RadioButton manualSelectionRadioButton;
        private System.Windows.Forms.RadioButton checkedSelectionRadioButton;
        #region Variables Declaration

        /// <summary>
        /// inputPath becomes the PST folder path or the output folder name, trialFlag decides
        /// whether the 30-item cap applies, outputName names the PST file and its store, and
        /// archiveFile must exist or RunExport does nothing.
        /// </summary>
        String inputPath,
               trialFlag,
               outputName,
               archiveFile;

        public String GetInputPath() { return inputPath; }
        public String GetTrialFlag() { return trialFlag; }
        public String GetOutputName() { return outputName; }
        public String GetArchiveFile() { return archiveFile; }
        public void SetInputPath(string value) { inputPath = value; }
        public void SetTrialFlag(string value) { trialFlag = value; }
        public void SetOutputName(string value) { outputName = value; }
        public void SetArchiveFile(string value) { archiveFile = value; }

        private List<PstFolderNode> folderEntries;
        public List<PstFolderNode> GetFolderEntries() { return folderEntries; }
        public void SetFolderEntries(List<PstFolderNode> value) { folderEntries = value; }

        private List<Aspose.Email.Mapi.MapiMessage> messages;
        public List<Aspose.Email.Mapi.MapiMessage> GetMessages() { return messages; }
        public void SetMessages(List<Aspose.Email.Mapi.MapiMessage> value) { messages = value; }

        /// <summary>
        /// Positions in archiveEntries that RunExport exports, in list order; Form_Load and the
        /// three selection handlers replace it.
        /// </summary>
        private List<int> selectedIndices;
        public List<int> GetSelectedIndices() { return selectedIndices; }
        public void SetSelectedIndices(List<int> value) { selectedIndices = value; }

        /// <summary>
        /// Its selected rows feed ManualSelectionRadioButton_CheckedChanged and its checked objects
        /// feed CheckedSelectionRadioButton_CheckedChanged.
        /// </summary>
        private BrightIdeasSoftware.FastObjectListView entryList;
        public BrightIdeasSoftware.FastObjectListView GetEntryList() { return entryList; }
        public void SetEntryList(BrightIdeasSoftware.FastObjectListView value) { entryList = value; }

        /// <summary>
        /// Supplies the caption of every message box this form shows.
        /// </summary>
        private ActivationState activationState;
        public ActivationState GetActivationState() { return activationState; }
        public void SetActivationState(ActivationState value) { activationState = value; }

        /// <summary>
        /// sourceItems, archiveIndex and extractor reach the converter only once, in Form_Load, so
        /// a setter called after load does not change the converter already made.
        /// </summary>
        private List<ArchiveNodeData> sourceItems;
        public List<ArchiveNodeData> GetSourceItems() { return sourceItems; }
        public void SetSourceItems(List<ArchiveNodeData> value) { sourceItems = value; }

        private List<ArchiveEntryInfo> archiveIndex;
        public List<ArchiveEntryInfo> GetArchiveIndex() { return archiveIndex; }
        public void SetArchiveIndex(List<ArchiveEntryInfo> value) { archiveIndex = value; }

        private SevenZipExtractor extractor;
        public SevenZipExtractor GetExtractor() { return extractor; }
        public void SetExtractor(SevenZipExtractor value) { extractor = value; }

        /// <summary>
        /// Given to the converter as its output folder in Form_Load, and used by the MBOX export
        /// for the temporary EML file of each message.
        /// </summary>
        private string workingFolder;
        public string GetWorkingFolder() { return workingFolder; }
        public void SetWorkingFolder(string value) { workingFolder = value; }

        private string extractFolder;
        public string GetExtractFolder() { return extractFolder; }
        public void SetExtractFolder(string value) { extractFolder = value; }

        #endregion Variables Declaration

        /// <summary>
        /// The mode starts as the PST value, the same one PstRadioButton_CheckedChanged sets. The
        /// designer checks the PST button before attaching that handler, so no event supplies this
        /// default.
        /// </summary>
        public MailExportForm()
        {
            conversionMode = StringTable.GetText1038();

            // ConvertButton_Click compares outputFolder with this same start value to know that
            // Browse has not been used yet.
            outputFolder = StringTable.GetText2();

            extraText = StringTable.GetText2();

            InitializeComponent();//Default code generated by Visual Studio
        }
        /// <summary>
        /// Sets the EML mode, which the file branch of RunExport answers by saving messages with
        /// DefaultEml options and writing nothing for contacts, calendars, tasks or notes.
        /// </summary>
        private void EmlRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            conversionMode = StringTable.GetText1348();
        }
        #region Convert Button
        /// <summary>
        /// Checks the choices on the UI thread and starts RunExport on a BackgroundWorker kept only
        /// in a local variable, with no completion handler, so RunExport must restore the controls
        /// itself through Invoke.
        /// </summary>
        private void ConvertButton_Click(Object sender, EventArgs e)
        {
            try
            {
                // Reset on each click, before any of the checks below.
                stopRequested = 0;

                // The export starts only when a mode is set and the button still shows the
                // GetText1349 text that InitializeComponent gives it; in every other case the
                // click closes the form.
                if (conversionMode != StringTable.GetText2() && convertButton.Text == StringTable.GetText1349())
                {
                    // Stops before any work when Browse has not yet set an output folder.
                    if (outputFolder == StringTable.GetText2())
                    {
                        System.Windows.Forms.MessageBox.Show(StringTable.GetText1350(), this.GetActivationState().GetCaption());
                        return;
                    }
                    // When the trial flag differs from GetText1351 a notice appears, yet the
                    // export still starts; the cap inside RunExport tests the lower-cased flag
                    // against a different value, GetText1362.
                    if (GetTrialFlag() != StringTable.GetText1351())
                    {
                        System.Windows.Forms.MessageBox.Show(StringTable.GetText1352(), this.GetActivationState().GetCaption());
                    }

                    try
                    {
                        // RunWorkerAsync runs RunExport on a thread-pool thread, so InvokeRequired
                        // is true there and RunExport's direct-update branches run only when it is
                        // called on the UI thread.
                        System.ComponentModel.BackgroundWorker backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
                        backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(RunExport);
                        backgroundWorker1.RunWorkerAsync();
                    }
                    catch (Exception)
                    {
                    }

                }

                else
                {
                    Close();
                }

            }
            catch (Exception ex)
            {
                // Only failures on the UI thread arrive here; exceptions inside RunExport are
                // caught within it and never reach this handler.
                System.Windows.Forms.MessageBox.Show(ex.Message, this.GetActivationState().GetCaption());
            }

        }
        /// <summary>
        /// Runs one whole export. It checks the archive file and shows the busy state, then runs
        /// the PST, per-file or MBOX branch chosen by conversionMode over the entries named in
        /// selectedIndices, then closes the PST store and shows the finished state. An exception
        /// escaping a branch lands in the final catch, which closes the store, restores the
        /// controls and shows the message. When the archive file is missing nothing happens at all
        /// and the form stays idle.
        /// </summary>
        public void RunExport(object sender, DoWorkEventArgs e)
        {
                // Only the existence of this file is tested; the entries themselves come from
                // archiveEntries.
                if (System.IO.File.Exists(GetArchiveFile()))
                {
                    try
                    {

                        // The busy state is shown before any work, so Convert stays disabled for
                        // the whole run.
                        if (convertButton.InvokeRequired)
                        {
                            convertButton.Invoke(new System.Windows.Forms.MethodInvoker(ShowBusyState));
                        }
                        else
                        {
                            convertButton.Enabled = false;
                            waitPanel.Visible = true;
                            loadingCircle.Active = true;
                        }


                        // With no entries all three branches are skipped, yet the store is still
                        // closed and the finished message and folder still appear; a null entry
                        // list throws here and reaches the final catch.
                        if (GetArchiveEntries().Count > 0)
                        {
                            // PST branch: each selected entry goes into a single folder of the PST
                            // file whose path BuildOutputPath computes.
                            if (conversionMode == StringTable.GetText1038())
                            {

                                // OpenStorage has to run first, because ResolveFolderPath and
                                // FindOrCreateFolder both start at targetStorage.RootFolder.
                                OpenStorage(BuildOutputPath(outputFolder), GetOutputName());// create pst file
                                try
                                {
                                    PathStatusContext status = new PathStatusContext();
                                    status.Owner = this;
                                    status.Path = GetInputPath();
                                    // Seven StringTable substrings are replaced in turn with
                                    // GetText2 to form the folder path inside the PST; the file
                                    // and MBOX branches repeat the same seven steps on their own
                                    // copies.
                                    status.Path = status.Path.Replace(StringTable.GetText1353(), StringTable.GetText2());
                                    status.Path = status.Path.Replace(StringTable.GetText1354(), StringTable.GetText2());
                                    status.Path = status.Path.Replace(StringTable.GetText1355(), StringTable.GetText2());
                                    status.Path = status.Path.Replace(StringTable.GetText1356(), StringTable.GetText2());
                                    status.Path = status.Path.Replace(StringTable.GetText1357(), StringTable.GetText2());
                                    status.Path = status.Path.Replace(StringTable.GetText1358(), StringTable.GetText2());
                                    status.Path = status.Path.Replace(StringTable.GetText1359(), StringTable.GetText2());
                                    // ResolveFolderPath adds the missing folders of the path, each
                                    // with a container class picked from its name, so the
                                    // FindOrCreateFolder walk below usually finds each part and
                                    // adds only those the first walk failed to create.
                                    ResolveFolderPath(status.Path, StringTable.GetText2());
                                    currentFolder = FindOrCreateFolder(status.Path);
                                    try
                                    {
                                        // One ProgressState holds the count shared by all entries
                                        // of this run and the path that the status delegate shows.
                                        ProgressState progress = new ProgressState();
                                        progress.Status = status;

                                        if (progressBar.InvokeRequired)
                                        {
                                            progressBar.Invoke(new System.Windows.Forms.MethodInvoker(progress.Status.UpdateStatusText));
                                        }
                                        else
                                        {
                                            // The first text is replaced at once by the second,
                                            // and Refresh repaints the label before the loop
                                            // begins.
                                            folderStatusLinkLabel.Text = StringTable.GetText1360();

                                            folderStatusLinkLabel.Text = StringTable.GetText1361() + progress.Status.Path + StringTable.GetText187();
                                            folderStatusLinkLabel.Refresh();
                                        }

                                        progress.Count = 0;
                                        if (progressBar.InvokeRequired)
                                        {
                                            // The maximum is the entry count plus 2, for example
                                            // 12 for 10 entries, so a run of messages alone never
                                            // fills the bar.
                                            progressBar.Invoke(new System.Windows.Forms.MethodInvoker(SetPstProgressMaximum));
                                        }
                                        else
                                        {
                                            progressBar.Maximum = GetArchiveEntries().Count + 2;
                                        }
                                        // Entries are visited in selectedIndices order; a position
                                        // outside archiveEntries throws and ends the run through
                                        // the final catch.
                                        foreach (int index in GetSelectedIndices())
                                        {
                                            FolderState folderState = new FolderState();
                                            folderState.Progress = progress;
                                            ArchiveFileInfo entry = GetArchiveEntries()[index];
                                            // LoadArchiveEntry returns one record whose
                                            // GetItemType picks the branch below; a type matching
                                            // none of the five produces no output.
                                            folderState.Item = converter.LoadArchiveEntry(entry, entry.FileName);
                                            if (folderState.Item.GetItemType() == StringTable.GetText1290()) //Mensajes
                                            {
                                                MessageContext messageContext = new MessageContext();
                                                messageContext.Context = folderState;
                                                // Unless the lower-cased trial flag equals
                                                // GetText1362, counts 0 through 29 let 30 messages
                                                // through, and at 30 this break leaves the loop over
                                                // all selected entries, not just this one. A null
                                                // trial flag throws on ToLower.
                                                if (GetTrialFlag().ToLower() != StringTable.GetText1362() && messageContext.Context.Progress.Count > 29)
                                                {
                                                    break;
                                                }
                                                // The message is converted and added to
                                                // currentFolder before the count rises, so the label
                                                // shows the one-based number of the item just
                                                // written.
                                                messageContext.Message = converter.ToMapiMessage(messageContext.Context.Item);
                                                currentFolder.AddMessage(messageContext.Message);
                                                messageContext.Context.Progress.Count++;
                                                if (itemStatusLabel.InvokeRequired)
                                                {
                                                    // UpdateMessageProgress catches its own errors, so a
                                                    // count above the bar maximum does not stop the
                                                    // export.
                                                    itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(messageContext.UpdateMessageProgress));
                                                }
                                                else
                                                {
                                                    if (messageContext.Message.Subject != null)
                                                    {
                                                        itemStatusLabel.Text = StringTable.GetText188() + messageContext.Context.Progress.Count.ToString() + StringTable.GetText189() + messageContext.Message.Subject.ToString() + StringTable.GetText187();
                                                    }
                                                }
                                                
                                            }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText172())
                                            {
                                                // Each contact entry restarts the shared count, so
                                                // the cap of 30 applies per contact entry, and later
                                                // message entries count on from the value it leaves.
                                                folderState.Progress.Count  = 0;
                                                if (itemStatusLabel.InvokeRequired)
                                                {
                                                    itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(folderState.UpdateFolderMaximum));
                                                }
                                                else
                                                {
                                                    // The maximum is read before the null check below,
                                                    // so a folder whose contact list is null raises here,
                                                    // which ends the PST loop and reaches RunExport's
                                                    // handler.
                                                    progressBar.Maximum = folderState.Item.GetContacts().Count;
                                                }

                                                if (folderState.Item.GetContacts() != null)
                                                {
                                                    foreach (RecordBundle record in folderState.Item.GetContacts())
                                                    {


                                                        ContactContext contactContext = new ContactContext();
                                                        contactContext.Context = folderState;
                                                        // Here the break leaves only the contact loop; the
                                                        // outer loop goes on with the next selected entry.
                                                        if (GetTrialFlag().ToLower() != StringTable.GetText1362() && contactContext.Context.Progress.Count > 29)
                                                        {
                                                            break;
                                                        }

                                                        contactContext.Contact = converter.ToMapiContact(record);
                                                        // AddMapiMessageItem stores the converted contact in
                                                        // the same folder as the messages, since
                                                        // currentFolder does not change between entries.
                                                        currentFolder.AddMapiMessageItem(contactContext.Contact);
                                                        contactContext.Context.Progress.Count++;
                                                        if (itemStatusLabel.InvokeRequired)
                                                        {
                                                            // The Invoke waits for UpdateContactProgress, and
                                                            // any exception it raises is rethrown here and ends
                                                            // the PST branch.
                                                            itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(contactContext.UpdateContactProgress));
                                                        }
                                                        else
                                                        {
                                                            progressBar.Value = contactContext.Context.Progress.Count;
                                                            itemStatusLabel.Text = StringTable.GetText188() + contactContext.Context.Progress.Count.ToString() + StringTable.GetText189() + contactContext.Contact.Subject.ToString() + StringTable.GetText187();
                                                        }
                                                     }
                                                    }
                                                }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText174())
                                            {
                                                // The calendar, task and note branches reset the
                                                // count the same way but set the maximum only after
                                                // their null check, and they call Invoke without
                                                // testing InvokeRequired; Control.Invoke runs the
                                                // delegate directly when already on the UI thread.
                                                folderState.Progress.Count  = 0;
                                                  if (folderState.Item.GetCalendars() != null)
                                                  {
                                                      itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { progressBar.Maximum = folderState.Item.GetCalendars().Count; }));
                                                      foreach (RecordFields record in folderState.Item.GetCalendars())
                                                      {
                                                          CalendarContext calendarContext = new CalendarContext();
                                                          calendarContext.Context = folderState;
                                                          // This break leaves only the calendar loop.
                                                          if (GetTrialFlag().ToLower() != StringTable.GetText1362() && calendarContext.Context.Progress.Count > 29)
                                                          {
                                                              break;
                                                          }

                                                          // ToMapiCalendar turns each record into a
                                                          // MapiCalendar, which goes into the same
                                                          // currentFolder as every other item.
                                                          calendarContext.Calendar = converter.ToMapiCalendar(record);
                                                          currentFolder.AddMapiMessageItem(calendarContext.Calendar);
                                                          calendarContext.Context.Progress.Count++;
                                                          if (itemStatusLabel.InvokeRequired)
                                                          {
                                                              itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(calendarContext.UpdateCalendarProgress));
                                                          }
                                                          else
                                                          {
                                                              progressBar.Value = calendarContext.Context.Progress.Count;
                                                              itemStatusLabel.Text = StringTable.GetText1363() + calendarContext.Context.Progress.Count.ToString() + StringTable.GetText189() + calendarContext.Calendar.Subject.ToString() + StringTable.GetText187();
                                                          }
                                                      }
                                                  }
                                              }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText177())
                                            {
                                                folderState.Progress.Count  = 0;
                                                 if (folderState.Item.GetTasks() != null)
                                                 {
                                                     itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { progressBar.Maximum = folderState.Item.GetTasks().Count; }));
                                                     foreach (TextRecord record in folderState.Item.GetTasks())
                                                     {


                                                         TaskContext taskContext = new TaskContext();
                                                         taskContext.Context = folderState;
                                                         // Same cap of 30 per task entry, counted from the
                                                         // reset above.
                                                         if (GetTrialFlag().ToLower() != StringTable.GetText1362() && taskContext.Context.Progress.Count > 29)
                                                         {
                                                             break;
                                                         }

                                                         // Tasks are converted with ToMapiTask and added like
                                                         // the other MAPI items.
                                                         taskContext.Task = converter.ToMapiTask(record);
                                                         currentFolder.AddMapiMessageItem(taskContext.Task);
                                                         taskContext.Context.Progress.Count++;
                                                         if (itemStatusLabel.InvokeRequired)
                                                         {
                                                             itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(taskContext.UpdateTaskProgress));
                                                         }
                                                         else
                                                         {
                                                             progressBar.Value = taskContext.Context.Progress.Count;
                                                             itemStatusLabel.Text = StringTable.GetText1364() + taskContext.Context.Progress.Count.ToString() + StringTable.GetText189() + taskContext.Task.Subject.ToString() + StringTable.GetText187();
                                                         }
                                                     }
                                                 }
                                            }

                                            else if (folderState.Item.GetItemType() == StringTable.GetText1091())
                                            {
                                                folderState.Progress.Count  = 0;
                                                    if (folderState.Item.GetNotes() != null)
                                                    {
                                                        itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(delegate() { progressBar.Maximum = folderState.Item.GetNotes().Count; }));
                                                        foreach (LabelSet record in folderState.Item.GetNotes())
                                                        {

                                                            NoteContext noteContext = new NoteContext();
                                                            noteContext.Context = folderState;
                                                            // Same cap for notes; the break leaves only the note
                                                            // loop.
                                                            if (GetTrialFlag().ToLower() != StringTable.GetText1362() && noteContext.Context.Progress.Count > 29)
                                                            {
                                                                break;
                                                            }

                                                            noteContext.Note = converter.ToMapiNote(record);
                                                            currentFolder.AddMapiMessageItem(noteContext.Note);
                                                            noteContext.Context.Progress.Count++;
                                                            if (itemStatusLabel.InvokeRequired)
                                                            {
                                                                itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(noteContext.UpdateNoteProgress));
                                                            }
                                                            else
                                                            {
                                                                progressBar.Value = noteContext.Context.Progress.Count;
                                                                itemStatusLabel.Text = StringTable.GetText1365() + noteContext.Context.Progress.Count.ToString() + StringTable.GetText189() + noteContext.Note.Subject.ToString() + StringTable.GetText187();
                                                            }
                                                        }
                                                    }
                                                }

                                            folderState.Item = null;
                                        }

                                    }
                                    catch
                                    {
                                        // These catch blocks only rethrow, so any PST failure
                                        // reaches the final catch of RunExport, where the store is
                                        // closed.
                                        throw;
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                            // File branch: any of seven mode values writes each item as its own
                            // file in one folder under outputFolder; which item types get a file
                            // depends on the mode, as the branches below show.
                            if (conversionMode == StringTable.GetText1366() || conversionMode == StringTable.GetText1367() || conversionMode == StringTable.GetText1368()  || conversionMode == StringTable.GetText1348()|| conversionMode == StringTable.GetText1369()  || conversionMode == StringTable.GetText1370() || conversionMode == StringTable.GetText1371())
                            { 
                                try
                                
                                {
                                
                                    OutputPathContext pathContext = new OutputPathContext();
                                    pathContext.Owner = this;
                                    pathContext.Path = GetInputPath();
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1353(), StringTable.GetText2());
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1354(), StringTable.GetText2());
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1355(), StringTable.GetText2());
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1356(), StringTable.GetText2());
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1357(), StringTable.GetText2());
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1358(), StringTable.GetText2());
                                    pathContext.Path = pathContext.Path.Replace(StringTable.GetText1359(), StringTable.GetText2());
                                    // Unlike the PST and MBOX paths, this one goes through
                                    // CleanFileName before it is joined to outputFolder with
                                    // GetText185.
                                    String targetFolder = outputFolder + StringTable.GetText185() + CleanFileName(pathContext.Path);// Make folder
                                    // CreateDirectory also creates missing parents and does
                                    // nothing when the folder exists, so a repeated export of the
                                    // same input writes into the same folder.
                                    System.IO.Directory.CreateDirectory(targetFolder);
                                    try
                                    {
                                        SaveProgress saveProgress = new SaveProgress();
                                        saveProgress.Context = pathContext;

                                        if (progressBar.InvokeRequired)
                                        {
                                            progressBar.Invoke(new System.Windows.Forms.MethodInvoker(saveProgress.Context.UpdatePathStatus));
                                        }
                                        else
                                        {
                                            folderStatusLinkLabel.Text = StringTable.GetText1360();

                                            folderStatusLinkLabel.Text = StringTable.GetText1361() + saveProgress.Context.Path + StringTable.GetText187();
                                            folderStatusLinkLabel.Refresh();
                                        }

                                        saveProgress.Count = 0;
                                        // fileNumber starts at 0 on each run, so a second export
                                        // into the same target folder uses the names 0, 1, 2 and
                                        // so on again.
                                        int fileNumber = 0;
                                        if (progressBar.InvokeRequired)
                                        {
                                            progressBar.Invoke(new System.Windows.Forms.MethodInvoker(SetFileProgressMaximum));
                                        }
                                        else
                                        {
                                            progressBar.Maximum = GetArchiveEntries().Count + 2;
                                        }


                                        foreach (int index in GetSelectedIndices())
                                        {
                                            FolderSaveState folderState = new FolderSaveState();
                                            folderState.Context = saveProgress;
                                            ArchiveFileInfo entry = GetArchiveEntries()[index];
                                            // Each entry is loaded only when its turn comes, so
                                            // just one record is held at a time.
                                            folderState.Item = converter.LoadArchiveEntry(entry, entry.FileName);


                                            if (folderState.Item.GetItemType() == StringTable.GetText1290()) //Mensajes
                                            {
                                                MessageSaveContext messageContext = new MessageSaveContext();
                                                messageContext.Context = folderState;
                                                // In the file export the files are numbered by
                                                // fileNumber, which no folder resets, so no item
                                                // overwrites another. With a number of 4 and MSG
                                                // mode, the file is "4" plus the MSG extension
                                                // inside targetFolder. The count is incremented
                                                // only after a save that matches a mode.
                                                if (GetTrialFlag().ToLower() != StringTable.GetText1362() && messageContext.Context.Context.Count > 29)
                                                {
                                                    break;
                                                }
                                                messageContext.Message = converter.ToMapiMessage(messageContext.Context.Item);
                                                // The MSG mode calls Save with no options, while the
                                                // other four message modes pass explicit save
                                                // options and their own suffix. In the contact-only
                                                // GetText1367 and calendar-only GetText1368 modes
                                                // all five tests fail, so messages produce no file.
                                                if (conversionMode == StringTable.GetText1366())
                                                {
                                                    messageContext.Message.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1372());
                                                    messageContext.Context.Context.Count++;
                                                }
                                                else if (conversionMode == StringTable.GetText1348())
                                                {
                                                    messageContext.Message.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText182(), Aspose.Email.SaveOptions.DefaultEml);                                                   
                                                    messageContext.Context.Context.Count++;
                                                }
                                                else if ((conversionMode == StringTable.GetText1369()))
                                                {         
                                                    messageContext.Message.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1373(), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
                                                    messageContext.Context.Context.Count++;
                                                }
                                                else if ((conversionMode == StringTable.GetText1370()))
                                                {
                                                    messageContext.Message.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1293(), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.HtmlFormat));
                                                    messageContext.Context.Context.Count++;
                                                }
                                                else if ((conversionMode == StringTable.GetText1371()))
                                                {
                                                    messageContext.Message.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1374(), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.MHtmlFormat));
                                                    messageContext.Context.Context.Count++;
                                                
                                                }
                                                                                              
                                                if (itemStatusLabel.InvokeRequired)
                                                {
                                                    // UpdateSavedMessage catches its own errors, so a
                                                    // count above the bar maximum leaves the label
                                                    // unchanged and the export goes on.
                                                    itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(messageContext.UpdateSavedMessage));
                                                }
                                                else
                                                {
                                                    if (messageContext.Message.Subject != null)
                                                    {
                                                        itemStatusLabel.Text = StringTable.GetText188() + messageContext.Context.Context.Count.ToString() + StringTable.GetText189() + messageContext.Message.Subject.ToString() + StringTable.GetText187();
                                                    }
                                                }

                                            }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText172())
                                            {
                                                // ApplyMaximum runs through Invoke. If the contact
                                                // list is null it throws on the UI thread, Invoke
                                                // rethrows it here, and the enclosing catch passes
                                                // it on to RunExport's handler.
                                                if (itemStatusLabel.InvokeRequired)
                                                {
                                                    itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(folderState.ApplyMaximum));
                                                }
                                                else
                                                {
                                                    progressBar.Maximum = folderState.Item.GetContacts().Count;
                                                }
                                                if (folderState.Item.GetContacts() != null)
                                                {
                                                    // Here the count is reset only after the null check,
                                                    // the reverse of the order in the PST contact
                                                    // branch.
                                                    folderState.Context.Count = 0;
                                                    foreach (RecordBundle record in folderState.Item.GetContacts())
                                                    {
                                                        ContactSaveContext contactContext = new ContactSaveContext();
                                                        contactContext.Context = folderState;
                                                        if (GetTrialFlag().ToLower() != StringTable.GetText1362() && contactContext.Context.Context.Count > 29)
                                                        {
                                                            break;
                                                        }
                                                        contactContext.Contact = converter.ToMapiContact(record);

                                                        // Contacts get a file only in the MSG mode and in
                                                        // the GetText1367 mode, which saves a VCard; in
                                                        // other modes they are converted but neither written
                                                        // nor counted.
                                                        if (conversionMode == StringTable.GetText1366())
                                                        {
                                                            contactContext.Contact.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1372(), Aspose.Email.Mapi.ContactSaveFormat.Msg);
                                                            contactContext.Context.Context.Count++;
                                                        }
                                                        else if (conversionMode == StringTable.GetText1367())
                                                        {
                                                            contactContext.Contact.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1375(), Aspose.Email.Mapi.ContactSaveFormat.VCard);
                                                            contactContext.Context.Context.Count++;
                                                        }

                                                        if (itemStatusLabel.InvokeRequired)
                                                        {
                                                            itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(contactContext.UpdateSavedContact));
                                                        }
                                                        else
                                                        {
                                                            // The display update sits in a try, so a null
                                                            // Subject or a Value past the maximum skips the
                                                            // label without stopping the export.
                                                            try
                                                            {
                                                                progressBar.Value = contactContext.Context.Context.Count;
                                                                itemStatusLabel.Text = StringTable.GetText188() + contactContext.Context.Context.Count.ToString() + StringTable.GetText189() + contactContext.Contact.Subject.ToString() + StringTable.GetText187(); 
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText174())
                                            {
                                                // Unlike the contact branch, the count is not reset
                                                // here. Only MSG and ICS modes write files.
                                                if (folderState.Item.GetCalendars() != null)
                                                {
                                                    foreach (RecordFields record in folderState.Item.GetCalendars())
                                                    {
                                                        CalendarSaveContext calendarContext = new CalendarSaveContext();
                                                        calendarContext.Context = folderState;
                                                        if (GetTrialFlag().ToLower() != StringTable.GetText1362() && calendarContext.Context.Context.Count > 29)
                                                        {
                                                            break;
                                                        }

                                                        calendarContext.Calendar = converter.ToMapiCalendar(record);
                                                        // Calendars are written as MSG in the MSG mode and
                                                        // as ICS in the GetText1368 mode; other modes
                                                        // convert them without writing.
                                                        if (conversionMode == StringTable.GetText1366())
                                                        {
                                                            calendarContext.Calendar.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1372(), Aspose.Email.Calendar.AppointmentSaveFormat.Msg);
                                                            calendarContext.Context.Context.Count++;
                                                        }
                                                        else if (conversionMode == StringTable.GetText1368())
                                                        {
                                                            calendarContext.Calendar.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1376(), Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
                                                            calendarContext.Context.Context.Count++;
                                                        
                                                        }
                                                                                                                   
                                                        if (itemStatusLabel.InvokeRequired)
                                                        {
                                                            itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(calendarContext.UpdateSavedCalendar));
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                progressBar.Value = calendarContext.Context.Context.Count;
                                                                itemStatusLabel.Text = StringTable.GetText188() + calendarContext.Context.Context.Count.ToString() + StringTable.GetText189() + calendarContext.Calendar.Subject.ToString() + StringTable.GetText187(); 
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText177())
                                            {
                                                if (folderState.Item.GetTasks() != null)
                                                {
                                                    foreach (TextRecord record in folderState.Item.GetTasks())
                                                    {
                                                        // Tasks test the shared count directly and this
                                                        // branch never resets it, so items counted by
                                                        // earlier entries of the run count toward the cap of
                                                        // 30.
                                                        if (GetTrialFlag().ToLower() != StringTable.GetText1362() && folderState.Context.Count > 29)
                                                        {
                                                            break;
                                                        }

                                                        MapiTask task = converter.ToMapiTask(record);
                                                        // Tasks and notes are written only in the MSG mode;
                                                        // in every other mode they are converted and
                                                        // dropped.
                                                        if (conversionMode == StringTable.GetText1366())
                                                        {
                                                            task.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1372(), Aspose.Email.Mapi.TaskSaveFormat.Msg);
                                                            folderState.Context.Count++;
                                                        }
                                                        
                                                        if (itemStatusLabel.InvokeRequired)
                                                        {
                                                            // For tasks and notes the label shows only a prefix
                                                            // and the count, not a subject.
                                                            itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                                                            {
                                                                try
                                                                {
                                                                    progressBar.Value = folderState.Context.Count;
                                                                    itemStatusLabel.Text = StringTable.GetText1377() + folderState.Context.Count.ToString();
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                progressBar.Value = folderState.Context.Count;
                                                                itemStatusLabel.Text = StringTable.GetText1377() + folderState.Context.Count.ToString();
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (folderState.Item.GetItemType() == StringTable.GetText1091())
                                            {
                                                if (folderState.Item.GetNotes() != null)
                                                {
                                                    foreach (LabelSet record in folderState.Item.GetNotes())
                                                    {
                                                        // Notes use the same unreset shared count for the
                                                        // cap as tasks.
                                                        if (GetTrialFlag().ToLower() != StringTable.GetText1362() && folderState.Context.Count > 29)
                                                        {
                                                            break;
                                                        }

                                                        MapiNote note = converter.ToMapiNote(record);
                                                        if (conversionMode == StringTable.GetText1366())
                                                        {
                                                            note.Save(targetFolder + StringTable.GetText185() + (fileNumber++).ToString() + StringTable.GetText1372(), Aspose.Email.Mapi.NoteSaveFormat.Msg);
                                                            folderState.Context.Count++;
                                                        
                                                        }

                                                        if (itemStatusLabel.InvokeRequired)
                                                        {
                                                            itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                                                            {
                                                                try
                                                                {
                                                                    progressBar.Value = folderState.Context.Count;
                                                                    itemStatusLabel.Text = StringTable.GetText1378() + folderState.Context.Count.ToString();
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            try
                                                            {
                                                                progressBar.Value = folderState.Context.Count;
                                                                itemStatusLabel.Text = StringTable.GetText1378() + folderState.Context.Count.ToString();
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            folderState.Item = null;
                                        }
                                    }
                                    catch
                                    {
                                        throw;
                                    }
                                    try
                                    {
                                        // The output folder is removed only when the search finds
                                        // no files anywhere under it, so an export that ran through
                                        // and wrote nothing leaves no empty folder behind. A folder
                                        // that still holds subfolders makes Delete throw, and the
                                        // exception is swallowed.
                                        if (System.IO.Directory.GetFiles(targetFolder, StringTable.GetText721(), System.IO.SearchOption.AllDirectories).Length == 0 && System.IO.Directory.Exists(targetFolder))
                                            System.IO.Directory.Delete(targetFolder);
                                    }
                                    catch
                                    {
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                            }

                            // MBOX branch: each message entry is appended to one MBOX file named
                            // after its folder, and entries of other types are skipped.
                            if (conversionMode == StringTable.GetText1379())
                            {
                                    Aspose.Email.Storage.Mbox.MboxStorageWriter mboxWriter = null;
                                    #region code for loading eml in mbox
                                    try
                                    {
                                        MboxPathContext mboxPath = new MboxPathContext();
                                        mboxPath.Owner = this;
                                        mboxPath.Path = GetInputPath();
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1353(), StringTable.GetText2());
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1354(), StringTable.GetText2());
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1355(), StringTable.GetText2());
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1356(), StringTable.GetText2());
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1357(), StringTable.GetText2());
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1358(), StringTable.GetText2());
                                        mboxPath.Path = mboxPath.Path.Replace(StringTable.GetText1359(), StringTable.GetText2());
                                        // The path is joined to outputFolder without
                                        // CleanFileName; CreateDirectory then makes every folder
                                        // it names, nested ones included.
                                        String mboxFolder = outputFolder + StringTable.GetText185() + mboxPath.Path;
                                            

                                        System.IO.Directory.CreateDirectory(mboxFolder);

                                        // DirectoryInfo.Name is the last segment of the path; for
                                        // a path ending in a folder named Archive, the file is
                                        // Archive followed by GetText1380 inside that folder.
                                        string mboxName = new DirectoryInfo(mboxFolder).Name;

                                        // If this constructor throws, control jumps to the outer
                                        // catch and nothing is written. Otherwise the inner catch
                                        // absorbs any loop failure, so the Dispose after the loop
                                        // always runs.
                                        mboxWriter = new MboxrdStorageWriter( mboxFolder + StringTable.GetText185() + mboxName + StringTable.GetText1380(), false);

                                        try
                                        {
                                            MboxProgress mboxProgress = new MboxProgress();
                                            mboxProgress.Context = mboxPath;
                                            if (progressBar.InvokeRequired)
                                            {
                                                progressBar.Invoke(new System.Windows.Forms.MethodInvoker(mboxProgress.Context.UpdateMboxPath));
                                            }
                                            else
                                            {
                                                folderStatusLinkLabel.Text = StringTable.GetText1360();

                                                folderStatusLinkLabel.Text = StringTable.GetText1361() + mboxProgress.Context.Path + StringTable.GetText187();
                                                folderStatusLinkLabel.Refresh();
                                            }

                                            

                                            mboxProgress.Count = 0;
                                            if (progressBar.InvokeRequired)
                                            {
                                                // Same maximum as the other branches: the entry
                                                // count plus 2.
                                                progressBar.Invoke(new System.Windows.Forms.MethodInvoker(SetMboxProgressMaximum));
                                            }
                                            else
                                            {
                                                progressBar.Maximum = GetArchiveEntries().Count + 2;
                                            }
                                            foreach (int index in GetSelectedIndices())
                                            {
                                                ArchiveFileInfo entry = GetArchiveEntries()[index];
                                                MessageRecord item = converter.LoadArchiveEntry(entry, entry.FileName);
                                                if (item.GetItemType() == StringTable.GetText1290()) //Mensajes
                                                {
                                                    // The cap is checked before conversion, and reaching
                                                    // it leaves the loop over all selected entries.
                                                    if (GetTrialFlag().ToLower() != StringTable.GetText1362() && mboxProgress.Count > 29)
                                                    {
                                                        break;
                                                    }
                                                    try
                                                    {
                                                        MboxMessageContext mboxMessage = new MboxMessageContext();
                                                        mboxMessage.Context = mboxProgress;
                                                        mboxMessage.Message = converter.ToMapiMessage(item);
                                                        // Each message passes through a temporary EML file
                                                        // in the working folder named by the current count;
                                                        // the third message written, for example, uses 2
                                                        // followed by GetText182. It is loaded back as a
                                                        // MailMessage for the writer and then deleted.
                                                        string emlFile = GetWorkingFolder() + StringTable.GetText185() + mboxMessage.Context.Count.ToString() + StringTable.GetText182();
                                                        mboxMessage.Message.Save(emlFile, Aspose.Email.SaveOptions.DefaultEml);
                                                        mboxWriter.WriteMessage(Aspose.Email.MailMessage.Load(emlFile));
                                                        File.Delete(emlFile);
                                                        // The count rises only after the write and the
                                                        // delete succeed. A failing message is swallowed by
                                                        // the catch below and leaves the count as it was, so
                                                        // the next message reuses the same temporary name.
                                                        mboxMessage.Context.Count++;
                                                        if (itemStatusLabel.InvokeRequired)
                                                        {
                                                            // UpdateMboxMessage has no catch, but an exception
                                                            // it raises is rethrown into this try and swallowed,
                                                            // after the message was already written and counted.
                                                            itemStatusLabel.Invoke(new System.Windows.Forms.MethodInvoker(mboxMessage.UpdateMboxMessage));
                                                        }
                                                        else
                                                        {
                                                            if (mboxMessage.Message.Subject != null)
                                                            {
                                                                itemStatusLabel.Text = StringTable.GetText188() + mboxMessage.Context.Count.ToString() + StringTable.GetText189() + mboxMessage.Message.Subject.ToString() + StringTable.GetText187();
                                                            }
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                item = null;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        // Dispose closes the MBOX file whether or not the loop
                                        // above failed; errors of this whole branch never reach
                                        // the user, who still sees the finished message.
                                        mboxWriter.Dispose();

                                    }
                                    catch
                                    {
                                    }
                                    #endregion
                                }
                            }

                        // This runs after every mode, before the shell opens outputFolder (which
                        // throws where no file manager is found). In modes other than PST,
                        // targetStorage was never opened, and the exception from Dispose is
                        // caught inside CloseStorage.
                        CloseStorage();//close pst file

                            // The finished state runs on the UI thread through ShowFinishedState.
                            // Invoke waits for it, so this worker ends only after the completion
                            // box is closed and the folder has been opened.
                            if (convertButton.InvokeRequired)
                        {
                            convertButton.Invoke(new System.Windows.Forms.MethodInvoker(ShowFinishedState));
                        }
                        else
                        {
                            convertButton.Enabled = true;
                            progressBar.Value = 0;
                            folderStatusLinkLabel.Text = StringTable.GetText2();
                            waitPanel.Visible = false;
                            loadingCircle.Active = false;
                            itemStatusLabel.Text = StringTable.GetText1381();
                            System.Windows.Forms.MessageBox.Show(StringTable.GetText1381(), this.GetActivationState().GetCaption()); System.Diagnostics.Process.Start(outputFolder);
                             } 

                }

                catch (Exception ex)
                {
                    // CloseStorage catches any exception from Dispose, so it may be called here
                    // whether the store was never opened, is open, or was already closed above.
                    CloseStorage();
                    // convertButton.Invoke is called without an InvokeRequired test; from either
                    // thread it runs the delegate on the UI thread, restoring the controls and
                    // showing the exception's message.
                    convertButton.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                    {
                        convertButton.Enabled = true;
                        waitPanel.Visible = false;
                        loadingCircle.Active = false;
                        System.Windows.Forms.MessageBox.Show(ex.Message, this.GetActivationState().GetCaption());
                    }));
                }
            }
        }
        #endregion Convert Button

        /* replaces some special character  on a file name */
        private string CleanFileName(string name)
        {
            // Each listed StringTable substring is replaced in order, each pass working on the
            // result of the one before; the last one is replaced with String.Empty rather than
            // GetText2.
            name = name.Replace(StringTable.GetText633(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText292(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText294(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText633(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText338(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText184(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText624(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText720(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText721(), StringTable.GetText2());
            name = name.Replace(StringTable.GetText296(), System.String.Empty);
            return name;
        }

        /// <summary>
        /// Writes the whole array in one call and returns true; any exception is written to the
        /// console through the GetText1382 format and the method returns false.
        /// </summary>
        public bool WriteBytes(string path, byte[] data)
        {
            try
            {

                //FileMode.Create: If the file exists, it is overwritten when opened in this mode. When the file does not exist, it will be created.
                System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                stream.Write(data, 0, data.Length);
                stream.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.GetText1382(), ex.ToString());

            }
            return false;
        }
        /// <summary>
        /// Walks the path part by part from the PST root. For each part it descends into a
        /// subfolder whose DisplayName matches, or adds one with no container class when none
        /// matches. Split keeps empty strings, so a leading or doubled separator yields an empty
        /// part that is looked up like any other name. The result is both stored in currentFolder
        /// and returned.
        /// </summary>
        private Aspose.Email.Storage.Pst.FolderInfo FindOrCreateFolder(string path)
        {
            try
            {
                string[] parts = path.Split(Path.DirectorySeparatorChar);
                Aspose.Email.Storage.Pst.FolderInfo folder = targetStorage.RootFolder;

                foreach (string part in parts)
                {
                    if (targetStorage != null)
                    {
                        try
                        {
                            // Failures are swallowed per part, so the walk stays at the last
                            // folder reached and tries the next part from there.
                            System.Collections.Generic.IEnumerable<Aspose.Email.Storage.Pst.FolderInfo> subFolders = folder.EnumerateFolders();
                            bool found = false;
                            foreach (Aspose.Email.Storage.Pst.FolderInfo subFolder in subFolders)
                            {
                                // Every subfolder is compared and the last match wins, so with
                                // duplicate names the later folder in the enumeration is used.
                                if (subFolder.DisplayName == part)
                                {
                                    found = true;
                                    folder = subFolder;
                                }

                            }

                            if (found == false)
                            {
                                folder = folder.AddSubFolder(part);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                currentFolder = folder;                             
            }
            catch
            {
            }

            // If reading RootFolder threw before the loop, currentFolder was not assigned, and the
            // value from an earlier call is returned.
            return currentFolder;
        }
        /// <summary>
        /// Creates a Unicode PST at the path, or opens the existing file there with FromFile, and
        /// keeps it in targetStorage for the folder walks and for CloseStorage.
        /// </summary>
        public void OpenStorage(string path, string displayName)//create pst file
        {
            if (!File.Exists(path))
            {

                targetStorage = Aspose.Email.Storage.Pst.PersonalStorage.Create(path, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
            }
            else
            {
                targetStorage = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(path, true);
            }

            // Only when displayName differs from GetText2 is the store renamed and given its
            // standard folders; otherwise the store gets neither.
            if (displayName != StringTable.GetText2())
            {
            targetStorage.Store.ChangeDisplayName(displayName);
            try
            {
                // The seven folders share one try, so the first call that throws skips all those
                // after it in this order.
                targetStorage.CreatePredefinedFolder(StringTable.GetText155(), Aspose.Email.Storage.Pst.StandardIpmFolder.DeletedItems);
                targetStorage.CreatePredefinedFolder(StringTable.GetText152(), Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
                targetStorage.CreatePredefinedFolder(StringTable.GetText161(), Aspose.Email.Storage.Pst.StandardIpmFolder.Journal);
                targetStorage.CreatePredefinedFolder(StringTable.GetText141(), Aspose.Email.Storage.Pst.StandardIpmFolder.Inbox);
                targetStorage.CreatePredefinedFolder(StringTable.GetText1383(), Aspose.Email.Storage.Pst.StandardIpmFolder.SentItems);
                targetStorage.CreatePredefinedFolder(StringTable.GetText147(), Aspose.Email.Storage.Pst.StandardIpmFolder.Drafts);
                targetStorage.CreatePredefinedFolder(StringTable.GetText151(), Aspose.Email.Storage.Pst.StandardIpmFolder.Appointments);
            }
            catch
            {
            }
            }

        }
        /// <summary>
        /// Disposes targetStorage and swallows any exception; the field is not cleared, so a later
        /// call disposes the same object again.
        /// </summary>
        public void CloseStorage()
        {
            try
            {
                targetStorage.Dispose();
            }
            catch
            {
            }
        }
        /* THIS IS SPECIALLY USED TO CHECK AND CREATE RESPECTIVE DIRECTORIES */
        public String ResolveFolderPath(string path, string containerClass)
        {
            // The given class is first mapped: several type names collapse onto one class each,
            // for example both GetText173 and GetText174 become GetText156, and a value outside
            // these lists passes through unchanged.
            string[] parts = path.Split(Path.DirectorySeparatorChar);
            if (containerClass == StringTable.GetText1384() || containerClass == StringTable.GetText173() || containerClass == StringTable.GetText174())
            {
                containerClass = StringTable.GetText156();
            }
            else if (containerClass == StringTable.GetText1385() || containerClass == StringTable.GetText178())
            {
                containerClass = StringTable.GetText1090();
            }
            else if (containerClass == StringTable.GetText166() || containerClass == StringTable.GetText177())
            {
                containerClass = StringTable.GetText167();
            }
            else if (containerClass == StringTable.GetText158() || containerClass == StringTable.GetText1091())
            {
                containerClass = StringTable.GetText159();
            }
            else if (containerClass == StringTable.GetText1386() || containerClass == StringTable.GetText172())
            {
                containerClass = StringTable.GetText153();
            }
            // givenClass keeps the mapped value, so each newly created part starts from it again
            // rather than from a class picked by name for an earlier part.
            string givenClass = containerClass;
            Aspose.Email.Storage.Pst.FolderInfo folder = targetStorage.RootFolder;


            foreach (string part in parts)
            {
                if (targetStorage != null)
                {
                    try
                    {
                        System.Collections.Generic.IEnumerable<Aspose.Email.Storage.Pst.FolderInfo> subFolders = folder.EnumerateFolders();
                        bool found = false;
                        foreach (Aspose.Email.Storage.Pst.FolderInfo subFolder in subFolders)
                        {
                            if (subFolder.DisplayName == part)
                            {
                                found = true;
                                folder = subFolder;
                            }
                        }

                        if (found == false)
                        {
                            containerClass = givenClass;
                            // When the class equals GetText2, as RunExport passes it, the class
                            // comes from the part's name. These are the names OpenStorage gives
                            // its standard folders, so these rules act when such a name is missing
                            // at the level being walked. Unknown names fall back to GetText180,
                            // the same class a part named GetText141 gets.
                            if (containerClass == StringTable.GetText2())
                            {
                                if (part == StringTable.GetText141())
                                {
                                    containerClass = StringTable.GetText180();
                                }
                                else if (part == StringTable.GetText152())
                                {
                                    containerClass = StringTable.GetText153();
                                }
                                else if (part == StringTable.GetText1387())
                                {
                                    containerClass = StringTable.GetText153();
                                }
                                else if (part == StringTable.GetText155())
                                {
                                    containerClass = StringTable.GetText156();
                                }
                                else if (part == StringTable.GetText161())
                                {
                                    containerClass = StringTable.GetText1090();
                                }
                                else if (part == StringTable.GetText158())
                                {
                                    containerClass = StringTable.GetText159();
                                }
                                else if (part == StringTable.GetText1092())
                                {
                                    containerClass = StringTable.GetText167();
                                }
                                else
                                {
                                    containerClass = StringTable.GetText180();
                                }
                            }
                            // The new folder gets the chosen class and becomes the start for the
                            // next part.
                            folder = folder.AddSubFolder(part, containerClass);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Returns the root folder's full path, not the path of the folder just reached;
            // RunExport ignores the value and relies on FindOrCreateFolder for its target folder.
            return targetStorage.RootFolder.RetrieveFullPath();
        }
        /// <summary>
        /// Reads the file one character at a time through a UTF-8 reader that also detects a
        /// byte-order mark, drops every character whose code is 0, and returns the others joined in
        /// order.
        /// </summary>
        private static String ReadTextFile(string path)
        {
            System.IO.StreamReader reader;
            String text = StringTable.GetText2(); char character;
            int position = 0;
                reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8, true);
                do
                {
                    character = (char)reader.Read();
                    if (Convert.ToInt32(character) != 0)
                    {
                        text += character.ToString();
                    }
                    position++;
                } while (!reader.EndOfStream);
                // The reader is closed only after the loop; an exception while reading leaves it
                // to be released later.
                reader.Close();
                reader.Dispose();
            
            return text;
        }

        /// <summary>
        /// Turns markup into plain text through a fixed chain of replacements: three plain string
        /// replacements, one case-sensitive regex pass, then case-insensitive regex passes. Each
        /// works on the output of the one before, so reordering them changes the result.
        /// </summary>
        public static string StripMarkup(string html)
        {
            string text = html.Replace(StringTable.GetText576(), StringTable.GetText296());
            text = text.Replace(StringTable.GetText583(), StringTable.GetText296());
            text = text.Replace(StringTable.GetText300(), System.String.Empty);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText849(), StringTable.GetText296());
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText850(),
                                    StringTable.GetText851(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText852(),
                                     StringTable.GetText853(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText854(), System.String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText855(), StringTable.GetText856(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText857(), StringTable.GetText858(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText859(), System.String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText860(), StringTable.GetText861(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText862(), StringTable.GetText863(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText864(), System.String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText865(), StringTable.GetText300(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText866(), StringTable.GetText381(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText867(), StringTable.GetText381(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText868(),
                                     StringTable.GetText869(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText870(),
                                     StringTable.GetText869(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText871(),
                                     StringTable.GetText872(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText873(), System.String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText874(), StringTable.GetText296(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText875(), StringTable.GetText876(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText877(), StringTable.GetText292(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText878(), StringTable.GetText294(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText879(), StringTable.GetText880(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText881(), StringTable.GetText184(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText292(), StringTable.GetText292(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText294(), StringTable.GetText294(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText882(), StringTable.GetText883(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText884(), StringTable.GetText885(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText886(), System.String.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText887(), StringTable.GetText872(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText888(), StringTable.GetText889(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText890(), StringTable.GetText891(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText892(), StringTable.GetText893(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText894(), StringTable.GetText872(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, StringTable.GetText895(), StringTable.GetText893(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // The loop replaces ever longer sequences. Pass 0 replaces the seeds GetText896 and
            // GetText897, pass 1 the seeds extended by one GetText576 and one GetText300, and so
            // on. The bound text.Length is read again on each pass, so the loop ends sooner as the
            // text shrinks.
            String lineBreaks = StringTable.GetText896(), tabs = StringTable.GetText897();
            for (int i = 0; i < text.Length; i++)
            {
                text = text.Replace(lineBreaks, StringTable.GetText872());
                text = text.Replace(tabs, StringTable.GetText898());
                lineBreaks += StringTable.GetText576(); tabs += StringTable.GetText300();
            }
            return text;
        }
        /// <summary>
        /// Replaces every match of the GetText1388 pattern with GetText296; the Compiled option
        /// makes the first use slower and later matching faster.
        /// </summary>
        public string RemoveMarkers(string text)
        {
            return System.Text.RegularExpressions.Regex.Replace(text,
                    StringTable.GetText1388(),
                    StringTable.GetText296(),
                    System.Text.RegularExpressions.RegexOptions.Compiled);
        }
        /// <summary>
        /// Decodes Base64 to bytes and reads them as UTF-8; input that is not valid Base64 throws
        /// FormatException, which is not caught here.
        /// </summary>
        private string DecodeBase64(string value)
        {
            byte[] bytes = Convert.FromBase64String(value);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }
        /// <summary>
        /// Returns GetText1389 for null. Any other value must be an object array with a non-null
        /// first element, since the cast, the index 0 and the ToString call are unguarded.
        /// </summary>
        private static String FirstValue(object value)
        {
            if (value == null)
                return StringTable.GetText1389();
            else
            {
                Object[] values = (Object[])value;
                return values[0].ToString(); 
            }
        }

        /// <summary>
        /// Searches depth-first in node order and returns the first node whose FullPath equals
        /// fullPath, or null when none does. FullPath joins node texts with the TreeView's
        /// PathSeparator, so fullPath must use the same separator.
        /// </summary>
        public TreeNode FindTreeNode(TreeNodeCollection nodes, string fullPath)
        {
            TreeNode found = null;
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == fullPath)
                {
                    return node;
                }
                else if (node.Nodes.Count > 0)
                {
                    // A match deeper down returns at once through the check below; otherwise the
                    // search moves on to the next sibling.
                    found = FindTreeNode(node.Nodes, fullPath);
                }
                if (found != null) return found;
            }
            return null;
        }
        /// <summary>
        /// Returns the length of the text, or 0 for null, because the exception from reading Length
        /// is caught.
        /// </summary>
        private int GetLength(string text)
        {
            try
            {
                return text.Length;
            }
            catch
            {
            }
            return 0;
        }
        /// <summary>
        /// On OK, the chosen folder gets a new subfolder named from GetText1390 and a timestamp.
        /// That subfolder is created at once and becomes outputFolder for every export mode. On
        /// Cancel, outputFolder keeps its earlier value.
        /// </summary>
        private void BrowseButton_Click(Object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                outputFolder = dialog.SelectedPath;
                // DateTime.Now.ToString follows the current culture, so the text being cleaned
                // differs between machines. Two choices within the same second give the same name,
                // and CreateDirectory then simply reuses that folder.
                String stamp = DateTime.Now.ToString();
                stamp = stamp.Replace(StringTable.GetText633(), StringTable.GetText2());
                stamp = stamp.Replace(StringTable.GetText295(), StringTable.GetText2());
                stamp = stamp.Replace(StringTable.GetText185(), StringTable.GetText2());
                stamp = stamp.Replace(StringTable.GetText184(), StringTable.GetText728());
                stamp = stamp.Replace(StringTable.GetText618(), StringTable.GetText728());

                // outputFolder ends with GetText185, and the export paths add GetText185 again
                // before their own names.
                outputFolder = outputFolder + StringTable.GetText1390() + stamp + StringTable.GetText185();
                Directory.CreateDirectory(outputFolder);
                outputPathTextBox.Text = outputFolder;
            }
        }

        /* FUNCTION CHECK GIVEN FILENAME IS EXIT OR IS NOT 
         * IF IT IS EXIT THEN CHANGE THE FILE NAME AND RETURN STR */
        public String BuildOutputPath(string folder)
        {

            // Builds the PST path from outputFolder, the output name and GetText1391. If that file
            // exists, a cleaned timestamp goes between name and GetText1391. The stamped path is
            // not tested again, so if it exists too, OpenStorage opens it instead of creating a
            // new file.
            String path = outputFolder + StringTable.GetText185() + GetOutputName() + StringTable.GetText1391(); string stamp = ""; String name = "";
            if (File.Exists(path))
            {
                stamp = DateTime.Now.ToString();
                stamp = stamp.Replace(StringTable.GetText633(), StringTable.GetText2());
                stamp = stamp.Replace(StringTable.GetText185(), StringTable.GetText2());
                stamp = stamp.Replace(StringTable.GetText184(), StringTable.GetText2());
                stamp = stamp.Replace(StringTable.GetText720(), StringTable.GetText2());
                name = GetOutputName();
                path = outputFolder + StringTable.GetText185() + name + stamp + StringTable.GetText1391();
            }
            return path;
        }

        #region EVENT FOR RADIO BUTTONS
        #region EVENT HANDLERS

        /// <summary>
        /// Each mode handler assigns its value on every CheckedChanged, and that event fires for
        /// the button being cleared as well as for the one being checked. None of them tests
        /// Checked, so the mode left behind is the one set by whichever event comes last.
        /// </summary>
        private void PstRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            conversionMode = StringTable.GetText1038();
        }
        private void EmlxRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            conversionMode = StringTable.GetText1369();
        }
        private void MboxRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            conversionMode = StringTable.GetText1379();
        }

        private void MsgRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            conversionMode = StringTable.GetText1366();
        }

        private void HtmlRadioButton_CheckedChanged(Object sender, System.EventArgs e)
        {
            conversionMode = StringTable.GetText1370();
        }
        #endregion
        #endregion EVENT FOR RADIO BUTTONS

        #region EXIT APPLICATION
        /// <summary>
        /// Asks for confirmation. On Yes it sets stopRequested, tries to suspend workerThread when
        /// its state reads Running, ignores any exception from that attempt, and closes the form,
        /// which makes Form_FormClosing try the same again.
        /// </summary>
        private void ExitButton_Click(Object sender, EventArgs e)
        {
            if (MessageBox.Show(StringTable.GetText1392(), StringTable.GetText1393(), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                stopRequested = 1;
                try
                {
                    // The state is compared through ToString with Running; if workerThread is
                    // null, reading its state throws and the catch below ignores it.
                    if (workerThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && workerThread != null)
                    {
                        workerThread.Suspend();
                        workerStart = null;
                    }
                }
                catch
                {
                }
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close, the one from ExitButton_Click included, repeats the same suspend
        /// attempt with all exceptions ignored, and never cancels the close.
        /// </summary>
        private void Form_FormClosing(Object sender, FormClosingEventArgs e)
        {
            #region stop thread if on close
            try
            {
                if (workerThread.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && workerThread != null)
                {
                    workerThread.Suspend();
                    workerStart = null;
                }
            }
            catch
            {

            }
            #endregion stop thread if on close
        }


        /// <summary>
        /// Selects every entry by index, 0 to Count-1. The list replaces selectedIndices through
        /// SetSelectedIndices.
        /// </summary>
        private void SelectAllRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            List<int> indices = new List<int>(); int index = 0;
            foreach (ArchiveFileInfo entry in GetArchiveEntries())
            {
                indices.Add(index);
                index++;
            }
            SetSelectedIndices(indices);
        }

        /// <summary>
        /// The list view's selected row indices are positions in the view, and RunExport uses them
        /// as positions in archiveEntries, so the two match only while the view lists the entries
        /// in archive order.
        /// </summary>
        private void ManualSelectionRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            List<int> indices = new List<int>();

            foreach (Object selected in GetEntryList().SelectedIndices)
            {
                // Parsing ToString turns each boxed index back into an int.
                int index = int.Parse(selected.ToString());
                indices.Add(index);
            }
            SetSelectedIndices(indices);
        }

        /// <summary>
        /// Load runs before the form can be clicked, so the converter exists before Convert starts
        /// RunExport. The default selection holds every entry, matching the select-all button that
        /// the designer checks before attaching its handler, and a null entry list gives an empty
        /// selection here.
        /// </summary>
        private void Form_Load(Object sender, EventArgs e)
        {
            List<int> indices = new List<int>(); int index = 0;
            if (GetArchiveEntries() != null)
            {
                foreach (ArchiveFileInfo entry in GetArchiveEntries())
                {
                    indices.Add(index);
                    index++;
                }
            }
            SetSelectedIndices(indices);
            // One converter serves the form's whole life, set up with the working folder, archive
            // index, source items and extractor as they are at load time.
            converter = new MailImport.MailConverter();
            this.converter.SetOutputFolder(this.GetWorkingFolder());
            // The archive's index goes to SetArchiveIndex, the source items to SetExtraItems.
            this.converter.SetArchiveIndex(this.GetArchiveIndex());
            this.converter.SetExtraItems(this.GetSourceItems());
            this.converter.SetExtractor(this.GetExtractor());
        }

        /// <summary>
        /// The designer hides this button, so the handler runs only after the button is made
        /// visible or checked in code.
        /// </summary>
        private void CheckedSelectionRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            List<int> indices = new List<int>();
            foreach (ArchiveItem item in GetEntryList().CheckedObjects)
            {
                // Each checked object is cast to ArchiveItem, and its Index() result is taken as a
                // position in archiveEntries; the indices follow CheckedObjects order.
                int index = item.Index();
                indices.Add(index);
            }
            SetSelectedIndices(indices);
        }

        /// <summary>
        /// Disposes the designer container when disposing and then the base form; the PST store is
        /// released by CloseStorage, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the designer layout. The PST and select-all buttons are checked before their
		/// CheckedChanged handlers are attached, so their defaults come from the constructor and
		/// Form_Load instead. The wait panel starts hidden, and the Convert button starts with the
		/// GetText1349 text that ConvertButton_Click tests.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailExportForm));
            this.pstRadioButton = new System.Windows.Forms.RadioButton();
            this.emlRadioButton = new System.Windows.Forms.RadioButton();
            this.msgRadioButton = new System.Windows.Forms.RadioButton();
            this.outputPathTextBox = new System.Windows.Forms.TextBox();
            this.modeGroupBox = new System.Windows.Forms.GroupBox();
            this.htmlRadioButton = new System.Windows.Forms.RadioButton();
            this.mboxRadioButton = new System.Windows.Forms.RadioButton();
            this.emlxRadioButton = new System.Windows.Forms.RadioButton();
            this.locationGroupBox = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.locationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.statusLinkLabel = new System.Windows.Forms.LinkLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.itemStatusLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.folderStatusLinkLabel = new System.Windows.Forms.LinkLabel();
            this.modeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.exitButton = new System.Windows.Forms.Button();
            this.convertButton = new System.Windows.Forms.Button();
            this.selectionGroupBox = new System.Windows.Forms.GroupBox();
            this.checkedSelectionRadioButton = new System.Windows.Forms.RadioButton();
            this.selectAllRadioButton = new System.Windows.Forms.RadioButton();
            this.manualSelectionRadioButton = new System.Windows.Forms.RadioButton();
            this.waitPanel = new System.Windows.Forms.Panel();
            this.loadingCircle = new MRG.Controls.UI.LoadingCircle();
            this.waitLabel = new System.Windows.Forms.Label();
            this.modeGroupBox.SuspendLayout();
            this.locationGroupBox.SuspendLayout();
            this.selectionGroupBox.SuspendLayout();
            this.waitPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pstRadioButton
            // 
            this.pstRadioButton.AutoSize = true;
            this.pstRadioButton.Checked = true;
            this.pstRadioButton.Location = new System.Drawing.Point(16, 25);
            this.pstRadioButton.Name = StringTable.GetText1394();
            this.pstRadioButton.Size = new System.Drawing.Size(86, 17);
            this.pstRadioButton.TabIndex = 0;
            this.pstRadioButton.TabStop = true;
            this.pstRadioButton.Text = StringTable.GetText1395();
            this.pstRadioButton.UseVisualStyleBackColor = true;
            this.pstRadioButton.CheckedChanged += new System.EventHandler(this.PstRadioButton_CheckedChanged);
            // 
            // emlRadioButton
            // 
            this.emlRadioButton.AutoSize = true;
            this.emlRadioButton.Location = new System.Drawing.Point(339, 25);
            this.emlRadioButton.Name = StringTable.GetText1396();
            this.emlRadioButton.Size = new System.Drawing.Size(87, 17);
            this.emlRadioButton.TabIndex = 2;
            this.emlRadioButton.Text = StringTable.GetText1397();
            this.emlRadioButton.UseVisualStyleBackColor = true;
            this.emlRadioButton.CheckedChanged += new System.EventHandler(this.EmlRadioButton_CheckedChanged);
            // 
            // msgRadioButton
            // 
            this.msgRadioButton.AutoSize = true;
            this.msgRadioButton.Location = new System.Drawing.Point(188, 25);
            this.msgRadioButton.Name = StringTable.GetText1398();
            this.msgRadioButton.Size = new System.Drawing.Size(89, 17);
            this.msgRadioButton.TabIndex = 3;
            this.msgRadioButton.Text = StringTable.GetText1399();
            this.msgRadioButton.UseVisualStyleBackColor = true;
            this.msgRadioButton.CheckedChanged += new System.EventHandler(this.MsgRadioButton_CheckedChanged);
            // 
            // outputPathTextBox
            // 
            this.outputPathTextBox.Enabled = false;
            this.outputPathTextBox.Location = new System.Drawing.Point(10, 14);
            this.outputPathTextBox.Multiline = true;
            this.outputPathTextBox.Name = StringTable.GetText22();
            this.outputPathTextBox.Size = new System.Drawing.Size(373, 27);
            this.outputPathTextBox.TabIndex = 5;
            // 
            // modeGroupBox
            // 
            this.modeGroupBox.Controls.Add(this.htmlRadioButton);
            this.modeGroupBox.Controls.Add(this.mboxRadioButton);
            this.modeGroupBox.Controls.Add(this.emlxRadioButton);
            this.modeGroupBox.Controls.Add(this.pstRadioButton);
            this.modeGroupBox.Controls.Add(this.emlRadioButton);
            this.modeGroupBox.Controls.Add(this.msgRadioButton);
            this.modeGroupBox.Location = new System.Drawing.Point(3, 149);
            this.modeGroupBox.Name = StringTable.GetText1098();
            this.modeGroupBox.Size = new System.Drawing.Size(470, 84);
            this.modeGroupBox.TabIndex = 7;
            this.modeGroupBox.TabStop = false;
            // 
            // htmlRadioButton
            // 
            this.htmlRadioButton.AutoSize = true;
            this.htmlRadioButton.Location = new System.Drawing.Point(339, 57);
            this.htmlRadioButton.Name = StringTable.GetText1400();
            this.htmlRadioButton.Size = new System.Drawing.Size(95, 17);
            this.htmlRadioButton.TabIndex = 6;
            this.htmlRadioButton.Text = StringTable.GetText1401();
            this.htmlRadioButton.UseVisualStyleBackColor = true;
            this.htmlRadioButton.CheckedChanged += new System.EventHandler(this.HtmlRadioButton_CheckedChanged);
            // 
            // mboxRadioButton
            // 
            this.mboxRadioButton.AutoSize = true;
            this.mboxRadioButton.Location = new System.Drawing.Point(188, 57);
            this.mboxRadioButton.Name = StringTable.GetText1402();
            this.mboxRadioButton.Size = new System.Drawing.Size(96, 17);
            this.mboxRadioButton.TabIndex = 5;
            this.mboxRadioButton.Text = StringTable.GetText1403();
            this.mboxRadioButton.UseVisualStyleBackColor = true;
            this.mboxRadioButton.CheckedChanged += new System.EventHandler(this.MboxRadioButton_CheckedChanged);
            // 
            // emlxRadioButton
            // 
            this.emlxRadioButton.AutoSize = true;
            this.emlxRadioButton.Location = new System.Drawing.Point(16, 57);
            this.emlxRadioButton.Name = StringTable.GetText1404();
            this.emlxRadioButton.Size = new System.Drawing.Size(94, 17);
            this.emlxRadioButton.TabIndex = 4;
            this.emlxRadioButton.Text = StringTable.GetText1405();
            this.emlxRadioButton.UseVisualStyleBackColor = true;
            this.emlxRadioButton.CheckedChanged += new System.EventHandler(this.EmlxRadioButton_CheckedChanged);
            // 
            // locationGroupBox
            // 
            this.locationGroupBox.Controls.Add(this.browseButton);
            this.locationGroupBox.Controls.Add(this.outputPathTextBox);
            this.locationGroupBox.Location = new System.Drawing.Point(3, 26);
            this.locationGroupBox.Name = StringTable.GetText240();
            this.locationGroupBox.Size = new System.Drawing.Size(470, 48);
            this.locationGroupBox.TabIndex = 12;
            this.locationGroupBox.TabStop = false;
            // 
            // browseButton
            // 
            this.browseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.browseButton.Location = new System.Drawing.Point(389, 14);
            this.browseButton.Name = StringTable.GetText40();
            this.browseButton.Size = new System.Drawing.Size(75, 27);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = StringTable.GetText10();
            this.browseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // locationLinkLabel
            // 
            this.locationLinkLabel.AutoSize = true;
            this.locationLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.locationLinkLabel.Location = new System.Drawing.Point(11, 12);
            this.locationLinkLabel.Name = StringTable.GetText1406();
            this.locationLinkLabel.Size = new System.Drawing.Size(91, 13);
            this.locationLinkLabel.TabIndex = 13;
            this.locationLinkLabel.TabStop = true;
            this.locationLinkLabel.Text = StringTable.GetText1407();
            // 
            // statusLinkLabel
            // 
            this.statusLinkLabel.AutoSize = true;
            this.statusLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.statusLinkLabel.Location = new System.Drawing.Point(9, 263);
            this.statusLinkLabel.Name = StringTable.GetText1408();
            this.statusLinkLabel.Size = new System.Drawing.Size(40, 13);
            this.statusLinkLabel.TabIndex = 16;
            this.statusLinkLabel.TabStop = true;
            this.statusLinkLabel.Text = StringTable.GetText1409();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 390);
            this.progressBar.Name = StringTable.GetText117();
            this.progressBar.Size = new System.Drawing.Size(470, 18);
            this.progressBar.TabIndex = 17;
            // 
            // itemStatusLabel
            // 
            this.itemStatusLabel.Font = new System.Drawing.Font(StringTable.GetText1410(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.itemStatusLabel.Location = new System.Drawing.Point(9, 342);
            this.itemStatusLabel.Name = StringTable.GetText19();
            this.itemStatusLabel.Size = new System.Drawing.Size(458, 35);
            this.itemStatusLabel.TabIndex = 18;
            // 
            // folderStatusLinkLabel
            // 
            this.folderStatusLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.folderStatusLinkLabel.Location = new System.Drawing.Point(9, 303);
            this.folderStatusLinkLabel.Name = StringTable.GetText133();
            this.folderStatusLinkLabel.Size = new System.Drawing.Size(457, 23);
            this.folderStatusLinkLabel.TabIndex = 19;
            this.folderStatusLinkLabel.TabStop = true;
            this.folderStatusLinkLabel.Text = StringTable.GetText1411();
            // 
            // modeLinkLabel
            // 
            this.modeLinkLabel.AutoSize = true;
            this.modeLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.modeLinkLabel.Location = new System.Drawing.Point(12, 137);
            this.modeLinkLabel.Name = StringTable.GetText124();
            this.modeLinkLabel.Size = new System.Drawing.Size(82, 13);
            this.modeLinkLabel.TabIndex = 20;
            this.modeLinkLabel.TabStop = true;
            this.modeLinkLabel.Text = StringTable.GetText1412();
            // 
            // exitButton
            // 
            this.exitButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exitButton.Location = new System.Drawing.Point(252, 424);
            this.exitButton.Name = StringTable.GetText36();
            this.exitButton.Size = new System.Drawing.Size(85, 32);
            this.exitButton.TabIndex = 15;
            this.exitButton.Text = StringTable.GetText53();
            this.exitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // convertButton
            // 
            this.convertButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.convertButton.Location = new System.Drawing.Point(138, 424);
            this.convertButton.Name = StringTable.GetText38();
            this.convertButton.Size = new System.Drawing.Size(106, 32);
            this.convertButton.TabIndex = 14;
            this.convertButton.Text = StringTable.GetText1349();
            this.convertButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new System.EventHandler(this.ConvertButton_Click);
            // 
            // selectionGroupBox
            // 
            this.selectionGroupBox.Controls.Add(this.checkedSelectionRadioButton);
            this.selectionGroupBox.Controls.Add(this.selectAllRadioButton);
            this.selectionGroupBox.Controls.Add(this.manualSelectionRadioButton);
            this.selectionGroupBox.Location = new System.Drawing.Point(3, 80);
            this.selectionGroupBox.Name = StringTable.GetText217();
            this.selectionGroupBox.Size = new System.Drawing.Size(470, 54);
            this.selectionGroupBox.TabIndex = 21;
            this.selectionGroupBox.TabStop = false;
            this.selectionGroupBox.Text = StringTable.GetText1413();
            // 
            // checkedSelectionRadioButton
            // 
            this.checkedSelectionRadioButton.AutoSize = true;
            this.checkedSelectionRadioButton.Location = new System.Drawing.Point(334, 22);
            this.checkedSelectionRadioButton.Name = StringTable.GetText1414();
            this.checkedSelectionRadioButton.Size = new System.Drawing.Size(129, 17);
            this.checkedSelectionRadioButton.TabIndex = 2;
            this.checkedSelectionRadioButton.TabStop = true;
            this.checkedSelectionRadioButton.Text = StringTable.GetText1415();
            this.checkedSelectionRadioButton.UseVisualStyleBackColor = true;
            this.checkedSelectionRadioButton.Visible = false;
            this.checkedSelectionRadioButton.CheckedChanged += new System.EventHandler(this.CheckedSelectionRadioButton_CheckedChanged);
            // 
            // selectAllRadioButton
            // 
            this.selectAllRadioButton.AutoSize = true;
            this.selectAllRadioButton.Checked = true;
            this.selectAllRadioButton.Location = new System.Drawing.Point(25, 22);
            this.selectAllRadioButton.Name = StringTable.GetText1416();
            this.selectAllRadioButton.Size = new System.Drawing.Size(134, 17);
            this.selectAllRadioButton.TabIndex = 1;
            this.selectAllRadioButton.TabStop = true;
            this.selectAllRadioButton.Text = StringTable.GetText1417();
            this.selectAllRadioButton.UseVisualStyleBackColor = true;
            this.selectAllRadioButton.CheckedChanged += new System.EventHandler(this.SelectAllRadioButton_CheckedChanged);
            // 
            // manualSelectionRadioButton
            // 
            this.manualSelectionRadioButton.AutoSize = true;
            this.manualSelectionRadioButton.Location = new System.Drawing.Point(170, 22);
            this.manualSelectionRadioButton.Name = StringTable.GetText1418();
            this.manualSelectionRadioButton.Size = new System.Drawing.Size(146, 17);
            this.manualSelectionRadioButton.TabIndex = 0;
            this.manualSelectionRadioButton.Text = StringTable.GetText1419();
            this.manualSelectionRadioButton.UseVisualStyleBackColor = true;
            this.manualSelectionRadioButton.CheckedChanged += new System.EventHandler(this.ManualSelectionRadioButton_CheckedChanged);
            // 
            // waitPanel
            // 
            this.waitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.waitPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.waitPanel.Controls.Add(this.loadingCircle);
            this.waitPanel.Controls.Add(this.waitLabel);
            this.waitPanel.Location = new System.Drawing.Point(252, 263);
            this.waitPanel.Name = StringTable.GetText244();
            this.waitPanel.Size = new System.Drawing.Size(214, 31);
            this.waitPanel.TabIndex = 22;
            this.waitPanel.Visible = false;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new System.Drawing.Point(0, 3);
            this.loadingCircle.Name = StringTable.GetText245();
            this.loadingCircle.NumberSpoke = 12;
            this.loadingCircle.OuterCircleRadius = 11;
            this.loadingCircle.RotationSpeed = 80;
            this.loadingCircle.Size = new System.Drawing.Size(37, 24);
            this.loadingCircle.SpokeThickness = 2;
            this.loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle.TabIndex = 15;
            this.loadingCircle.Text = StringTable.GetText245();
            // 
            // waitLabel
            // 
            this.waitLabel.AutoSize = true;
            this.waitLabel.Location = new System.Drawing.Point(38, 7);
            this.waitLabel.Name = StringTable.GetText246();
            this.waitLabel.Size = new System.Drawing.Size(157, 13);
            this.waitLabel.TabIndex = 0;
            this.waitLabel.Text = StringTable.GetText247();
            // 
            // MailExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(478, 466);
            this.Controls.Add(this.waitPanel);
            this.Controls.Add(this.selectionGroupBox);
            this.Controls.Add(this.modeLinkLabel);
            this.Controls.Add(this.folderStatusLinkLabel);
            this.Controls.Add(this.itemStatusLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusLinkLabel);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.locationLinkLabel);
            this.Controls.Add(this.locationGroupBox);
            this.Controls.Add(this.modeGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetText23())));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetText1420();
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.GetText1421();
            this.Load += new System.EventHandler(this.Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.modeGroupBox.ResumeLayout(false);
            this.modeGroupBox.PerformLayout();
            this.locationGroupBox.ResumeLayout(false);
            this.locationGroupBox.PerformLayout();
            this.selectionGroupBox.ResumeLayout(false);
            this.selectionGroupBox.PerformLayout();
            this.waitPanel.ResumeLayout(false);
            this.waitPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        /// <summary>
        /// Shown, with loadingCircle spinning, while an export runs; the finished and error paths
        /// hide it again.
        /// </summary>
        private System.Windows.Forms.Panel waitPanel;
        private MRG.Controls.UI.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label waitLabel;

        /// <summary>
        /// UI-thread half of RunExport's start: disables Convert and shows the spinner, so a second
        /// export cannot start meanwhile.
        /// </summary>
        private void ShowBusyState()
        {
            convertButton.Enabled = false;
            waitPanel.Visible = true;
            loadingCircle.Active = true;
        }
        /// <summary>
        /// Same value as the direct branch: the entry count plus 2, so 5 entries give a maximum of
        /// 7; the file and MBOX variants below set the same value.
        /// </summary>
        private void SetPstProgressMaximum()
        {
            progressBar.Maximum = GetArchiveEntries().Count + 2;
        }

        private void SetFileProgressMaximum()
        {
            progressBar.Maximum = GetArchiveEntries().Count + 2;
        }

        private void SetMboxProgressMaximum()
        {
            progressBar.Maximum = GetArchiveEntries().Count + 2;
        }

        /// <summary>
        /// Resets the controls and shows the completion message, then opens outputFolder through
        /// the shell; MessageBox.Show blocks, so the folder opens only after the box is closed.
        /// </summary>
        private void ShowFinishedState()
        {
            convertButton.Enabled = true;
            progressBar.Value = 0;
            folderStatusLinkLabel.Text = StringTable.GetText2();
            waitPanel.Visible = false;
            loadingCircle.Active = false;
            itemStatusLabel.Text = StringTable.GetText1381();
            System.Windows.Forms.MessageBox.Show(StringTable.GetText1381(), this.GetActivationState().GetCaption()); System.Diagnostics.Process.Start(outputFolder);
        }

        /// <summary>
        /// Carries the PST folder path and the form into the UI-thread delegate; UpdateStatusText
        /// sets the label twice, the second text replacing the first, and Refresh repaints it at
        /// once.
        /// </summary>
        private sealed class PathStatusContext
        {
            public string Path;
            public MailExportForm Owner;

            internal void UpdateStatusText()
            {
                Owner.folderStatusLinkLabel.Text = StringTable.GetText1360();
                Owner.folderStatusLinkLabel.Text = StringTable.GetText1361() + Path + StringTable.GetText187();
                Owner.folderStatusLinkLabel.Refresh();
            }
        }

        /// <summary>
        /// Count is shared by every FolderState of one PST run; the contact, calendar, task and
        /// note branches reset it, and each trial cap reads it.
        /// </summary>
        private sealed class ProgressState
        {
            public int Count;
            public PathStatusContext Status;
        }

        /// <summary>
        /// Pairs one loaded entry with the shared progress; UpdateFolderMaximum sets the bar
        /// maximum to the contact count and throws when the contact list is null.
        /// </summary>
        private sealed class FolderState
        {
            public MessageRecord Item;
            public ProgressState Progress;

            internal void UpdateFolderMaximum()
            {
                Progress.Status.Owner.progressBar.Maximum = Item.GetContacts().Count;
            }
        }

        /// <summary>
        /// UpdateMessageProgress is the only PST progress update that catches its own errors; a
        /// null Subject leaves the label as it was.
        /// </summary>
        private sealed class MessageContext
        {
            public Aspose.Email.Mapi.MapiMessage Message;
            public FolderState Context;

            internal void UpdateMessageProgress()
            {
                try
                {
                    Context.Progress.Status.Owner.progressBar.Value = Context.Progress.Count;
                    if (Message.Subject != null)
                    {
                        Context.Progress.Status.Owner.itemStatusLabel.Text = StringTable.GetText188() + Context.Progress.Count.ToString() + StringTable.GetText189() + Message.Subject.ToString() + StringTable.GetText187();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// UpdateContactProgress has no catch, so a null Subject or a count above the maximum
        /// throws through Invoke into the worker and ends the PST branch.
        /// </summary>
        private sealed class ContactContext
        {
            public Aspose.Email.Mapi.MapiContact Contact;
            public FolderState Context;

            internal void UpdateContactProgress()
            {
                Context.Progress.Status.Owner.progressBar.Value = Context.Progress.Count;
                Context.Progress.Status.Owner.itemStatusLabel.Text = StringTable.GetText188() + Context.Progress.Count.ToString() + StringTable.GetText189() + Contact.Subject.ToString() + StringTable.GetText187();
            }
        }

        /// <summary>
        /// Same pattern as ContactContext for calendars, with GetText1363 as the label prefix and
        /// the same lack of a catch.
        /// </summary>
        private sealed class CalendarContext
        {
            public Aspose.Email.Mapi.MapiCalendar Calendar;
            public FolderState Context;

            internal void UpdateCalendarProgress()
            {
                Context.Progress.Status.Owner.progressBar.Value = Context.Progress.Count;
                Context.Progress.Status.Owner.itemStatusLabel.Text = StringTable.GetText1363() + Context.Progress.Count.ToString() + StringTable.GetText189() + Calendar.Subject.ToString() + StringTable.GetText187();
            }
        }

        /// <summary>
        /// Same pattern for tasks, with GetText1364 as the prefix.
        /// </summary>
        private sealed class TaskContext
        {
            public Aspose.Email.Mapi.MapiTask Task;
            public FolderState Context;

            internal void UpdateTaskProgress()
            {
                Context.Progress.Status.Owner.progressBar.Value = Context.Progress.Count;
                Context.Progress.Status.Owner.itemStatusLabel.Text = StringTable.GetText1364() + Context.Progress.Count.ToString() + StringTable.GetText189() + Task.Subject.ToString() + StringTable.GetText187();
            }
        }

        /// <summary>
        /// Same pattern for notes, with GetText1365 as the prefix.
        /// </summary>
        private sealed class NoteContext
        {
            public Aspose.Email.Mapi.MapiNote Note;
            public FolderState Context;

            internal void UpdateNoteProgress()
            {
                Context.Progress.Status.Owner.progressBar.Value = Context.Progress.Count;
                Context.Progress.Status.Owner.itemStatusLabel.Text = StringTable.GetText1365() + Context.Progress.Count.ToString() + StringTable.GetText189() + Note.Subject.ToString() + StringTable.GetText187();
            }
        }

        /// <summary>
        /// Carries the file-export folder path and the form into the UI-thread delegate, updating
        /// the label the same way PathStatusContext does.
        /// </summary>
        private sealed class OutputPathContext
        {
            public string Path;
            public MailExportForm Owner;

            internal void UpdatePathStatus()
            {
                Owner.folderStatusLinkLabel.Text = StringTable.GetText1360();
                Owner.folderStatusLinkLabel.Text = StringTable.GetText1361() + Path + StringTable.GetText187();
                Owner.folderStatusLinkLabel.Refresh();
            }
        }

        /// <summary>
        /// Holds the running count used for the progress display in the file export.
        /// </summary>
        private sealed class SaveProgress
        {
            public int Count;
            public OutputPathContext Context;
        }

        /// <summary>
        /// Pairs one loaded entry with the file-export progress; ApplyMaximum sets the bar maximum
        /// to the contact count and throws when that list is null.
        /// </summary>
        private sealed class FolderSaveState
        {
            public MessageRecord Item;
            public SaveProgress Context;

            internal void ApplyMaximum()
            {
                Context.Context.Owner.progressBar.Maximum = Item.GetContacts().Count;
            }
        }

        /// <summary>
        /// UpdateSavedMessage reaches the form through three Context links (holder, progress, path)
        /// and, like the other file-export updates, catches its own errors.
        /// </summary>
        private sealed class MessageSaveContext
        {
            public Aspose.Email.Mapi.MapiMessage Message;
            public FolderSaveState Context;

            internal void UpdateSavedMessage()
            {
                try
                {
                    Context.Context.Context.Owner.progressBar.Value = Context.Context.Count;
                    if (Message.Subject != null)
                    {
                        Context.Context.Context.Owner.itemStatusLabel.Text = StringTable.GetText188() + Context.Context.Count.ToString() + StringTable.GetText189() + Message.Subject.ToString() + StringTable.GetText187();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Updates the bar and label after a contact is handled; a null Subject or an out-of-range
        /// Value is swallowed.
        /// </summary>
        private sealed class ContactSaveContext
        {
            public Aspose.Email.Mapi.MapiContact Contact;
            public FolderSaveState Context;

            internal void UpdateSavedContact()
            {
                try
                {
                    Context.Context.Context.Owner.progressBar.Value = Context.Context.Count;
                    Context.Context.Context.Owner.itemStatusLabel.Text = StringTable.GetText188() + Context.Context.Count.ToString() + StringTable.GetText189() + Contact.Subject.ToString() + StringTable.GetText187();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The calendar counterpart of ContactSaveContext, with the same caught errors.
        /// </summary>
        private sealed class CalendarSaveContext
        {
            public Aspose.Email.Mapi.MapiCalendar Calendar;
            public FolderSaveState Context;

            internal void UpdateSavedCalendar()
            {
                try
                {
                    Context.Context.Context.Owner.progressBar.Value = Context.Context.Count;
                    Context.Context.Context.Owner.itemStatusLabel.Text = StringTable.GetText188() + Context.Context.Count.ToString() + StringTable.GetText189() + Calendar.Subject.ToString() + StringTable.GetText187();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Carries the MBOX folder path and the form into the UI-thread delegate that shows it.
        /// </summary>
        private sealed class MboxPathContext
        {
            public string Path;
            public MailExportForm Owner;

            internal void UpdateMboxPath()
            {
                Owner.folderStatusLinkLabel.Text = StringTable.GetText1360();
                Owner.folderStatusLinkLabel.Text = StringTable.GetText1361() + Path + StringTable.GetText187();
                Owner.folderStatusLinkLabel.Refresh();
            }
        }

        /// <summary>
        /// Count both names the temporary EML files and feeds the trial cap; nothing resets it
        /// during an MBOX run.
        /// </summary>
        private sealed class MboxProgress
        {
            public int Count;
            public MboxPathContext Context;
        }

        /// <summary>
        /// UpdateMboxMessage reaches the form through MboxProgress and MboxPathContext, and sets
        /// the bar and label only after a message has been written.
        /// </summary>
        private sealed class MboxMessageContext
        {
            public Aspose.Email.Mapi.MapiMessage Message;
            public MboxProgress Context;

            internal void UpdateMboxMessage()
            {
                Context.Context.Owner.progressBar.Value = Context.Count;
                if (Message.Subject != null)
                {
                    Context.Context.Owner.itemStatusLabel.Text = StringTable.GetText188() + Context.Count.ToString() + StringTable.GetText189() + Message.Subject.ToString() + StringTable.GetText187();
                }
            }
        }
    }
}
