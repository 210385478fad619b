using System;
using ThermoLogger;
using ThermoLogger.Compliance;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.Domain.Setup;
using Xunit;

public class DomainRuleTests
{
    [Fact]
    public void ZoneTimesAreZoneWidthOverSpeedAndNeedASpeed()
    {
        var measurement = new Measurement { SolderingMachine = new SolderingMachineSetup().Get() };
        Assert.Equal(new decimal[] { 100, 100, 100, 100, 100 }, measurement.GetZoneTimes());

        measurement.SolderingMachine.Speed = 0;
        Assert.Null(measurement.GetZoneTimes());
    }

    [Fact]
    public void ComplianceDataWidensEachPointByTheTolerance()
    {
        var points = EnvelopeComplianceHelper.ConvertToCompliance(new[] { new ThermoLogger.EnvelopeData { Position = 10, Value = 240 } });

        var relative = EnvelopeComplianceHelper.ApplyCopmliantData(new Envelope { Tolerance = 5, ToleranceAbs = 50 }, points);
        Assert.Equal(235, relative.LowerDataList[0].Value);
        Assert.Equal(245, relative.UpperDataList[0].Value);
        Assert.True(relative.HasData);

        var absolute = EnvelopeComplianceHelper.ApplyCopmliantData(new Envelope { ToleranceAbs = 10 }, points);
        Assert.Equal(230, absolute.LowerDataList[0].Value);
        Assert.Equal(10u, absolute.UpperDataList[0].Position);
    }

    [Fact]
    public void MasterDataSummaryNamesWhatIsMissing()
    {
        var appData = new AppData();
        appData.SolderingPastes.Add(new SolderingPaste { Name = "SAC305" });
        appData.Envelopes.Add(new EnvelopeSetup().GetSample());

        string message = appData.MasterDataComplete().GetMessage();
        Assert.Equal(String.Format("{0}: {1}, {2}", Domain.Service.ResoureFiles.ResxCommon.MissingMasterDataElements,
            Domain.Service.ResoureFiles.ResxCommon.SolderingMachine, Domain.Service.ResoureFiles.ResxCommon.Board), message);

        appData.SolderingMachines.Add(new SolderingMachineSetup().Get());
        appData.Boards.Add(new Board { Name = "B" });
        Assert.Equal("", appData.MasterDataComplete().GetMessage());
    }

    [Fact]
    public void StatusFrameChecksumCoversEveryBlock()
    {
        byte[] frame = TestData.StatusFrame();
        Assert.True(new UsbDeviceDataService(frame).VerifyChecksum());

        frame[70]++;
        Assert.False(new UsbDeviceDataService(frame).VerifyChecksum());
    }

    [Fact]
    public void StatusFrameGivesOffsetsCalibrationAndRates()
    {
        byte[] frame = TestData.StatusFrame();
        frame[19] = 0xFE;                       // offset of physical sensor 1: -2
        frame[20] = 0x74; frame[21] = 0x0D;     // calibration of sensor 1: 3444
        frame[42] = 0x07; frame[43] = 0x50;     // inner temperature raw 1872
        frame[53] = 50;                         // battery raw
        var status = new UsbDeviceDataService(TestData.WithChecksums(frame));

        Assert.Equal(-2, status.GetSensorOffset(1));
        Assert.True(status.SensorHasComp(1));
        Assert.Equal(3539.0 / 3444, status.SensorComp(1), 10);
        Assert.False(status.SensorHasComp(2));
        Assert.Equal(4, status.BlockCount);
        Assert.Equal(1m, status.ValuesPerSecond);
        Assert.Equal(3.59, Math.Round(status.BatteryVoltage, 2));
        Assert.Equal(64.29, Math.Round(status.InnerTemperatur, 2));
    }

    [Fact]
    public void LoggerBlockWithBadChecksumOrNtcIsRejected()
    {
        var status = new UsbDeviceDataService(TestData.StatusFrame());
        byte[] block = TestData.DataBlock(2000, 100, 200, 300, 400, 500);
        block[14]++;
        Assert.Throws<Exception>(() => new LoggerBlockData(status, block, 0));
        Assert.Throws<Exception>(() => new LoggerBlockData(status, TestData.DataBlock(4095, 100, 200, 300, 400, 500), 0));
    }
}
