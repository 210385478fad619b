/*
 * Exercises the machine, paste, board and envelope editors as a user would, by clicking their
 * buttons, filling their fields and answering their dialogs, then checks the result by reading the
 * config file back from disk. Each test starts from an AppData with all four lists emptied and the
 * shared modified flag cleared. Editors are docked into one visible host form, and Find reaches
 * their inner controls by name. Because saving writes the real per-user config file, the
 * constructor keeps its bytes and Dispose writes them back, or deletes a file the tests created.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ThermoLogger;
using ThermoLogger.Configuration;
using ThermoLogger.Controls;
using ThermoLogger.Domain;
using Xunit;

/// <summary>
/// Drives the master-data editors through their own buttons and fields. They save to the user's
/// config file, so that file is put back afterwards.
/// </summary>
public class MasterDataEditorTests : IDisposable
{
    /// <summary>
    /// Every save and LoadBack go through this per-user file.
    /// </summary>
    static readonly string ConfigFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\config\tl_config.xml";
    /// <summary>
    /// Null means no file existed before the test, and Dispose then deletes whatever the test
    /// wrote.
    /// </summary>
    readonly byte[] _savedConfig = File.Exists(ConfigFile) ? File.ReadAllBytes(ConfigFile) : null;
    readonly AppData _appData;
    readonly Form _host = new Form { Width = 800, Height = 760 };

    public MasterDataEditorTests()
    {
        // The lists are cleared so each editor starts with no items, and the modified flag is
        // cleared so only the test's own edits set it.
        _appData = ApplicationContextService.Create().AppData;
        _appData.SolderingMachines.Clear();
        _appData.SolderingPastes.Clear();
        _appData.Boards.Clear();
        _appData.Envelopes.Clear();
        AppDataState.Instance.SetUnmodified();
        // The host is shown so that hosted editors are laid out at a real size, which the board
        // test's click arithmetic depends on.
        _host.Show();
    }

    public void Dispose()
    {
        // The flag is cleared before the host is disposed so that no modified state is left for
        // the next test.
        AppDataState.Instance.SetUnmodified();
        _host.Dispose();
        if (_savedConfig != null) File.WriteAllBytes(ConfigFile, _savedConfig);
        else if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
    }

    T Host<T>(T control) where T : Control
    {
        control.Dock = DockStyle.Fill;
        _host.Controls.Add(control);
        return control;
    }

    /// <summary>
    /// Controls.Find searches nested children as well, and Single throws unless exactly one control
    /// has the name.
    /// </summary>
    static T Find<T>(Control root, string name) where T : Control
    {
        return (T)root.Controls.Find(name, true).Single();
    }

    static ITabHeader Header(ITabContent tab)
    {
        // Each editor is expected to carry its header as the first control of PnlHeader.
        return (ITabHeader)tab.PnlHeader.Controls[0];
    }

    static void CreateByName(ITabContent tab, string name)
    {
        // Clicking New opens the name dialog, and the callback types the name and presses the
        // dialog's accept button.
        TestData.WithDialog(Header(tab).BtnNew.PerformClick, dialog =>
        {
            ((frmEnterNameDlg)dialog).tbNewName.Text = name;
            dialog.AcceptButton.PerformClick();
        });
    }

    static void Delete(ITabContent tab, DialogResult answer)
    {
        // The answer stands in for the user's reply to the delete confirmation.
        TestData.WithDialog(Header(tab).BtnDelete.PerformClick, dialog => dialog.DialogResult = answer);
    }

    static AppData LoadBack()
    {
        // A new service reads the file from disk, so assertions check what was saved rather than
        // the objects still in memory.
        return new AppDataService().Load();
    }

    [Fact]
    public void MachineIsCreatedEditedSavedAndLoadedBack()
    {
        var tab = Host(new UcSMachine());
        var selected = new System.Collections.Generic.List<SolderingMachine>();
        ((HeaderBase<SolderingMachine>)Header(tab)).OnItemChanged += selected.Add;
        CreateByName(tab, "Reflow 1");
        Assert.Equal("Reflow 1", selected.Single().Name);
        Find<TextBox>(tab, "txtInformation").Text = "two zones";
        Find<NumericUpDown>(tab, "nudSpeed").Value = 1200;
        var zones = Find<DataGridView>(tab, "dgZones");
        // Each row holds one zone, with three numeric cells.
        zones.Rows.Add(300, 150, 160);
        // Mono checks added rows too and answers "no number" with a notice.
        TestData.WithDialog(() => zones.Rows.Add(450.5, 230, "no number"), notice => notice.DialogResult = DialogResult.OK);
        // Typed as the first entry of the row for new entries, Mono passes it by unchecked.
        zones.CurrentCell = zones[0, zones.NewRowIndex];
        zones.BeginEdit(false);
        zones.EditingControl.Text = "abc";
        zones.EndEdit();
        // The grid and field edits above must have set the shared flag before Save runs.
        Assert.True(AppDataState.Instance.IsModified);
        tab.Save();

        var machine = LoadBack().SolderingMachines["Reflow 1"];
        Assert.Equal("two zones", machine.Infotext);
        Assert.Equal(20, machine.Speed);
        // Each array holds one grid column with one entry per row. "no number" reads as 0, and the
        // row begun with "abc" becomes a third row of zeros: {300, 450.5, 0}, {150, 230, 0}, {160,
        // 0, 0}.
        Assert.Equal(new ZoneList(new[] { 300, 450.5, 0 }, new double[] { 150, 230, 0 }, new double[] { 160, 0, 0 }), machine.Zones);

        // With the last machine deleted there is none to save: an edit elsewhere stays unsaved.
        Delete(tab, DialogResult.Yes);
        // Deleting saves on its own, so the flag is set again here to stand for an unsaved edit
        // made somewhere else.
        AppDataState.Instance.SetModified();
        tab.Save();
        Assert.True(AppDataState.Instance.IsModified);
    }

    [Fact]
    public void PasteIsCreatedEditedSavedAndLoadedBack()
    {
        var tab = Host(new UcSPaste());
        CreateByName(tab, "SAC305");
        Find<TextBox>(tab, "txtInformation").Text = "lead free";
        // NumericUpDown takes a decimal, and the same 217.5 is expected back as a double.
        Find<NumericUpDown>(tab, "nudMeltingPoint").Value = 217.5m;
        tab.Save();

        var paste = LoadBack().SolderingPastes["SAC305"];
        Assert.Equal("lead free", paste.Infotext);
        Assert.Equal(217.5, paste.MeltingPoint);
    }

    [Fact]
    public void BoardGetsItsPictureAndSensorsSavedAndLoadedBack()
    {
        var tab = Host(new UcBoard());
        CreateByName(tab, "Board A");
        var picture = Find<PictureBox>(tab, "pbImage");
        // The 200 by 100 image has a 2:1 ratio, which the click position below relies on.
        picture.Image = new Bitmap(200, 100);
        Find<TextBox>(tab, "tbSensor1").Text = "Pad";
        // This button arms the next click on the picture to place sensor 1.
        Find<Button>(tab, "btnSetPos1").PerformClick();
        // Zoomed to the box width, the image is Width/2 high and centred vertically, so its top
        // edge sits at Height/2 - Width/4.
        var offset = picture.Height / 2 - picture.Width / 4;   // zoomed to the box width, centred
        // OnMouseClick is protected, so it is invoked by reflection to raise the click without
        // real mouse input. The click lands at a quarter of the image width and Width/8 below the
        // image top, which is a quarter of the image height.
        typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(picture, new object[] { new MouseEventArgs(MouseButtons.Left, 1, picture.Width / 4, offset + picture.Width / 8, 0) });
        Find<Button>(tab, "btnSave").PerformClick();

        var board = LoadBack().Boards["Board A"];
        Assert.Equal(new Size(200, 100), board.Image.Size);
        Assert.Equal("Pad", board.SensorNames[0]);
        // A range is used because integer pixel division makes the stored fraction close to 0.25
        // but not exact.
        Assert.InRange(board.SensorPositions[0].X, 0.24, 0.26);
        Assert.InRange(board.SensorPositions[0].Y, 0.24, 0.26);
        // Sensor 2 was never placed, so it is expected to hold (-1, -1).
        Assert.Equal(new PointF(-1, -1), board.SensorPositions[1]);
    }

    [Fact]
    public void EnvelopeUpperCurveIsCarriedOverInKelvinAndInPercent()
    {
        var tab = Host(new UcEnvelope());
        CreateByName(tab, "Profile A");
        var lower = Find<DataGridView>(tab, "dgLowerEnvelope");
        lower.Rows.Add("10", "100");
        lower.Rows.Add("60", "200");
        var carryOver = Find<Button>(tab, "btnCarryOver");

        // The carry-over dialog adds 5 to each lower value, so 100 and 200 become 105 and 205.
        TestData.WithDialog(carryOver.PerformClick, dialog =>
        {
            Find<NumericUpDown>(dialog, "nudValue").Value = 5;
            dialog.AcceptButton.PerformClick();
        });
        tab.Save();
        Assert.Equal(new[] { 105.0, 205.0 }, LoadBack().Envelopes["Profile A"].UpperDataList.Select(p => p.Value));

        // The second carry-over replaces the upper curve rather than appending to it: 10 percent
        // of 100 and 200 gives 110 and 220, and only two entries remain.
        TestData.WithDialog(carryOver.PerformClick, dialog =>
        {
            Find<NumericUpDown>(dialog, "nudValue").Value = 10;
            Find<RadioButton>(dialog, "rbPercent").Checked = true;
            dialog.AcceptButton.PerformClick();
        });
        tab.Save();
        var envelope = LoadBack().Envelopes["Profile A"];
        // The first-column entries 10 and 60 are expected back as positions 100 and 600.
        Assert.Equal(new uint[] { 100, 600 }, envelope.UpperDataList.Select(p => p.Position));
        // Values are rounded to 6 places because the percent arithmetic is done in floating point.
        Assert.Equal(new[] { 110.0, 220.0 }, envelope.UpperDataList.Select(p => Math.Round(p.Value, 6)));
    }

    [Fact]
    public void DeleteAsksFirstAndOnYesRemovesAndSaves()
    {
        // The paste is added to AppData before the editor is built, so the editor opens showing
        // it.
        _appData.SolderingPastes.Add(new SolderingPaste { Name = "SAC305" });
        var tab = Host(new UcSPaste());

        // Answering No must leave the item in place.
        Delete(tab, DialogResult.No);
        Assert.True(_appData.SolderingPastes.ContainsKey("SAC305"));

        Delete(tab, DialogResult.Yes);
        Assert.Empty(_appData.SolderingPastes);
        // The file must be empty too, which shows that deleting saves without a separate Save
        // call.
        Assert.Empty(LoadBack().SolderingPastes);
        Assert.IsType<UcInfoPlaceHolder>(tab.PnlBody.Controls[0]);
    }

    [Fact]
    public void DeletingAnEnvelopeShowsTheNextOneAndSaves()
    {
        _appData.Envelopes.Add(new Envelope { Name = "Profile A" });
        _appData.Envelopes.Add(new Envelope { Name = "Profile B" });
        var tab = Host(new UcEnvelope());

        // The first envelope is the one shown and is the one deleted, after which the remaining
        // one is shown in the detail view.
        Delete(tab, DialogResult.Yes);
        Assert.Equal(new[] { "Profile B" }, LoadBack().Envelopes.Keys);
        Assert.IsType<UcEnvelopeDetail>(tab.PnlBody.Controls[0]);
    }

    [Fact]
    public void TheNameDialogOffersOkOnlyOnceANameIsTyped()
    {
        // The dialog is given an empty list of existing names, so any typed name is allowed.
        using (var dialog = new frmEnterNameDlg(new System.Collections.Generic.List<string>()))
        {
            var ok = (Button)dialog.AcceptButton;
            Assert.False(ok.Enabled);
            dialog.tbNewName.Text = "Reflow 2";
            Assert.True(ok.Enabled);
        }
    }

    [Fact]
    public void EmptyListsShowThePlaceholder()
    {
        // These editors are never hosted. They rely only on the emptied AppData from the
        // constructor.
        foreach (ITabContent tab in new ITabContent[] { new UcSMachine(), new UcSPaste(), new UcBoard(), new UcEnvelope() })
        {
            Assert.IsType<UcInfoPlaceHolder>(tab.PnlBody.Controls[0]);
            Assert.Empty(Header(tab).ComboBox.Items);
            // The header's request to save the shown item finds none.
            TestData.Call(tab, "_header_DoSave");
        }
    }

    [Fact]
    public void ReadOnlyModeShowsTheMeasurementsItemsAndOffersNoEdit()
    {
        // This master-data paste must not appear in the view, since the view shows the
        // measurement's own items.
        _appData.SolderingPastes.Add(new SolderingPaste { Name = "Master paste" });
        var measurement = new Measurement
        {
            SolderingMachine = new SolderingMachine { Name = "Machine M", Zones = new ZoneList(new[] { 100.0 }, new[] { 150.0 }, new[] { 160.0 }) },
            SolderingPaste = new SolderingPaste { Name = "Paste M", IsNotInMasterData = true },
            Board = new Board { Name = "Board M" },
            Envelope = new Envelope { Name = "Envelope M" }
        };
        // Built from a measurement, this form is the read-only view of that measurement's items.
        var form = new frmMasterData(measurement);
        form.Show();

        // A paste flagged as not in master data is shown with a suffix that begins with " (". Each
        // name must match exactly one name box.
        foreach (var name in new[] { "Machine M", "Paste M (", "Board M", "Envelope M" })
            Assert.Single(form.Controls.Find("tbName", true), c => c.Text.StartsWith(name));
        // Read-only mode offers no New button and hides every Save button.
        Assert.Empty(form.Controls.Find("btnNew", true));
        Assert.All(form.Controls.Find("btnSave", true), button => Assert.False(button.Visible));
        Assert.All(form.Controls.Find("txtInformation", true), text => Assert.True(((TextBox)text).ReadOnly));
        Assert.All(form.Controls.Find("nudMeltingPoint", true).Concat(form.Controls.Find("nudSpeed", true)), c => Assert.False(c.Enabled));
        Assert.True(Find<DataGridView>(form, "dgZones").ReadOnly);
        Assert.False(AppDataState.Instance.IsModified);
        // Closing the view neither saves nor forgets an edit made elsewhere.
        AppDataState.Instance.SetModified();
        // Closing raises a message box, which is answered Yes.
        TestData.WithDialog(form.Close, box => box.DialogResult = DialogResult.Yes);
        Assert.True(AppDataState.Instance.IsModified);
    }
}
