using System.Drawing;
using ThermoLogger;
using ThermoLogger.Configuration;
using ThermoLogger.Domain.Setup;
using Xunit;

public class MasterDataStorageTests
{
    [Fact]
    public void EachKindSavedByAppDataServiceLoadsBackEqual()
    {
        var appData = new AppData();
        appData.SolderingMachines.Add(new SolderingMachineSetup().Get());
        appData.SolderingPastes.Add(new SolderingPaste { Name = "SAC305", MeltingPoint = 217.5, Infotext = "lead free" });
        appData.Envelopes.Add(new EnvelopeSetup().GetSample());
        var board = new BoardSetup().Get();
        board.Name = "Board A";
        board.SensorPositions = new[] { new PointF(0.25f, 0.5f), new PointF(-1, -1) };
        appData.Boards.Add(board);
        appData.SensorColors[2] = Color.FromArgb(255, 10, 20, 30);

        string file = TestData.TempFile(".xml");
        new AppDataService().Save(file, appData);
        AppData loaded = new AppDataService().Load(file);

        Assert.Equal(appData.SolderingMachines.GetByIndex(0), loaded.SolderingMachines.GetByIndex(0));
        Assert.Equal(appData.SolderingPastes["SAC305"], loaded.SolderingPastes["SAC305"]);
        Assert.Equal(appData.Envelopes.GetByIndex(0), loaded.Envelopes.GetByIndex(0));
        Assert.Equal(board, loaded.Boards["Board A"]);
        Assert.Equal(board.Image.Size, loaded.Boards["Board A"].Image.Size);
        Assert.Equal(appData.SensorColors, loaded.SensorColors);
    }

    [Fact]
    public void MasterDataEqualityIgnoresTheNotInMasterDataMarkButNotTheData()
    {
        var envelope = new EnvelopeSetup().GetSample();
        var copy = (Envelope)envelope.Clone();
        copy.IsNotInMasterData = true;
        Assert.Equal(envelope, copy);
        Assert.NotEqual(envelope.ToString(), copy.ToString());

        copy.UpperDataList.Add(20000, 300);
        Assert.NotEqual(envelope, copy);

        var machine = new SolderingMachineSetup().Get();
        var otherMachine = machine.GetClone();
        otherMachine.Zones[1] = new Zone { Width = 1 };
        Assert.NotEqual(machine, otherMachine);
    }
}
