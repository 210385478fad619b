/*
 * Checks domain rules directly, without any window: zone timing, the master-data summary,
 * percentage envelope tolerance, and how raw logger frames and blocks are accepted or rejected.
 * Each test builds its objects in memory with the setup classes or TestData, so there is no shared
 * state and the tests can run in any order.
 */
using System;
using ThermoLogger;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.Domain.Setup;
using Xunit;

public class DomainRuleTests
{
    [Fact]
    public void ZoneTimesAreZoneWidthOverSpeedAndNeedASpeed()
    {
        // The default machine from SolderingMachineSetup yields five zones of 100 each. This
        // matches the zone times asserted in the main-window tests.
        var measurement = new Measurement { SolderingMachine = new SolderingMachineSetup().Get() };
        Assert.Equal(new decimal[] { 100, 100, 100, 100, 100 }, measurement.GetZoneTimes());

        // A zero speed must make GetZoneTimes return null rather than divide by zero.
        measurement.SolderingMachine.Speed = 0;
        Assert.Null(measurement.GetZoneTimes());
    }

    [Fact]
    public void MasterDataSummaryNamesWhatIsMissing()
    {
        var appData = new AppData();
        appData.SolderingPastes.Add(new SolderingPaste { Name = "SAC305" });
        appData.Envelopes.Add(new EnvelopeSetup().GetSample());

        // Only a paste and an envelope are present, so the message lists the missing soldering
        // machine and then the board after the common prefix. The expected text fixes both that
        // order and the ", " separator.
        string message = appData.MasterDataComplete().GetMessage();
        Assert.Equal(String.Format("{0}: {1}, {2}", Domain.Service.ResoureFiles.ResxCommon.MissingMasterDataElements,
            Domain.Service.ResoureFiles.ResxCommon.SolderingMachine, Domain.Service.ResoureFiles.ResxCommon.Board), message);

        appData.SolderingMachines.Add(new SolderingMachineSetup().Get());
        appData.Boards.Add(new Board { Name = "B" });
        // Once all four kinds of master data exist, the message is the empty string, not null.
        Assert.Equal("", appData.MasterDataComplete().GetMessage());
    }

    [Fact]
    public void RelativeEnvelopeToleranceIsAPercentOfTheValue()
    {
        var point = new ThermoLogger.Compliance.EnvelopeData { edPosition = 10, edValue = 240 };
        // The tolerance is relative: 5 % of 240 is 12, which gives a lower bound of 240 − 12 = 228
        // and an upper bound of 240 + 12 = 252.
        var envelope = ThermoLogger.Compliance.EnvelopeComplianceHelper.ApplyCompliantData(new Envelope { Tolerance = 5 }, new[] { point });
        Assert.Equal(228, envelope.LowerDataList[0].Value, 9);
        Assert.Equal(252, envelope.UpperDataList[0].Value, 9);
    }

    [Fact]
    public void StatusFrameChecksumCoversEveryBlock()
    {
        byte[] frame = TestData.StatusFrame();
        Assert.True(new UsbDeviceDataService(frame).VerifyChecksum());

        // Changing one byte of a valid frame, here at offset 70, must break the checksum, so the
        // check cannot stop before that byte.
        frame[70]++;
        Assert.False(new UsbDeviceDataService(frame).VerifyChecksum());
    }

    [Fact]
    public void LoggerBlockWithBadChecksumOrNtcIsRejected()
    {
        var status = new UsbDeviceDataService(TestData.StatusFrame());
        byte[] block = TestData.DataBlock(2000, 100, 200, 300, 400, 500);
        // Changing one byte of a valid block must make the LoggerBlockData constructor throw.
        block[14]++;
        Assert.Throws<Exception>(() => new LoggerBlockData(status, block, 0));
        // An otherwise valid block whose first raw value is 4095 must also be rejected with an
        // exception.
        Assert.Throws<Exception>(() => new LoggerBlockData(status, TestData.DataBlock(4095, 100, 200, 300, 400, 500), 0));
    }
}
