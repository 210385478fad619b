using System;
using System.IO;
using ThermoLogger.Domain;

// The application context is one per AppDomain, so tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds logger frames with correct check sums, and temporary file names, for the tests.
/// </summary>
static class TestData
{
    public static string TempFile(string extension)
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
    }

    /// <summary>Sets the little-endian check sum of every 16-byte block of the frame.</summary>
    public static byte[] WithChecksums(byte[] frame)
    {
        for (int start = 0; start < frame.Length; start += 16)
        {
            int sum = 0;
            for (int i = 2; i < 14; i++)
                sum += frame[start + i];
            frame[start + 14] = (byte)sum;
            frame[start + 15] = (byte)(sum >> 8);
        }
        return frame;
    }

    /// <summary>A status frame with no offsets and no calibration, 4 data blocks, 1 s a sample.</summary>
    public static byte[] StatusFrame()
    {
        var frame = new byte[80];
        for (int k = 0; k < 5; k++)
        {
            frame[16 * k] = 0xFC;
            frame[16 * k + 1] = (byte)(0xC0 + k);
        }
        frame[51] = 4;
        frame[52] = 10;
        return WithChecksums(frame);
    }

    /// <summary>A data block holding the raw 12-bit counts by physical sensor 0 (NTC) to 5.</summary>
    public static byte[] DataBlock(params int[] raw)
    {
        var block = new byte[16];
        block[0] = 0xFC;
        block[1] = SettingsUsb.QueryAllBlocksAckCmd;
        block[8] = (byte)raw[0]; block[9] = (byte)((raw[0] >> 8) | ((raw[3] >> 8) << 4));
        block[5] = (byte)raw[1]; block[6] = (byte)((raw[1] >> 8) | ((raw[2] >> 8) << 4));
        block[7] = (byte)raw[2];
        block[10] = (byte)raw[3];
        block[11] = (byte)raw[4]; block[12] = (byte)((raw[4] >> 8) | ((raw[5] >> 8) << 4));
        block[13] = (byte)raw[5];
        return WithChecksums(block);
    }

    /// <summary>
    /// Twelve samples for the stand-in logger (stubs/logger.c), in °C: probes 1-4 rise from 30 to
    /// 250, probe 5 is not connected, the NTC rises from 25 to 41.5.
    /// </summary>
    public static double[][] ProfileRows()
    {
        var rows = new double[12][];
        for (int r = 0; r < rows.Length; r++)
            rows[r] = new[] { 30 + 20 * r, 31.5 + 19.5 * r, 29 + 20 * r, 40 + 19 * r, double.NaN, 25 + 1.5 * r };
        return rows;
    }

    /// <summary>Writes a profile with these keys and rows and names it for the stand-in logger.</summary>
    public static void UseLoggerProfile(string keys, double[][] rows)
    {
        string file = TempFile(".txt");
        var text = new System.Text.StringBuilder(keys.Replace(";", Environment.NewLine) + Environment.NewLine);
        foreach (double[] row in rows)
            text.AppendLine(string.Join(",", Array.ConvertAll(row, t => double.IsNaN(t) ? "" : t.ToString(System.Globalization.CultureInfo.InvariantCulture))));
        File.WriteAllText(file, text.ToString());
        Environment.SetEnvironmentVariable("THERMOLOGGER_PROFILE", file);
    }

    /// <summary>
    /// Runs open, which shows a modal dialog, and lets answer handle that dialog (or, with
    /// everyDialog, each one) from inside its message loop.
    /// </summary>
    public static void WithDialog(Action open, Action<System.Windows.Forms.Form> answer, bool everyDialog = false)
    {
        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form dialog in System.Windows.Forms.Application.OpenForms)
                    if (dialog.Modal)
                    {
                        timer.Enabled = everyDialog;
                        answer(dialog);
                        return;
                    }
            };
            timer.Start();
            open();
        }
    }

    /// <summary>Calls a form's private method, as its own events do.</summary>
    public static object Call(object form, string method, params object[] arguments)
    {
        return form.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, arguments);
    }

    /// <summary>The text of a form's private label.</summary>
    public static string Label(System.Windows.Forms.Form form, string name)
    {
        return ((System.Windows.Forms.Label)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).Text;
    }

    /// <summary>The text of a message box; Mono's keeps it in this field.</summary>
    public static string MessageText(System.Windows.Forms.Form messageBox)
    {
        return (string)messageBox.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(messageBox);
    }
}
