/*
 * Checks the sinusoid program's shared static state: the sine formula, the automatic frequency
 * step, key handling, saving the window to an image, and repeated initialization. Every test works
 * on the same statics and the one window.
 */
using System;
using System.Drawing;
using sinusoid_drawer;
using Xunit;
using static GraphABC.GraphABC;
using static PABCSystem.PABCSystem;

/// <summary>
/// The program's jobs, in one class because they share the one window.
/// </summary>
public class ProgramTests {
    /// <summary>
    /// xUnit builds a new instance per test, so this resets the statics; the assertions expect
    /// defaults of frequency 1 and amplitude 1.5.
    /// </summary>
    public ProgramTests() {
        Program.EnsureInitialized();
        Program.Frequency = Program.A_DEFAULT;
        Program.Amplitude = Program.B_DEFAULT;
    }
    [Fact]
    public void ComputeSineIsAmplitudeTimesSineOfFrequencyTimesX() {
        Program.Frequency = 2d;
        Assert.Equal(0d, Program.ComputeSine(0d));
        // With frequency 2 and amplitude 1.5, x = 1 gives 1.5 * sin(2), compared to 12 decimal
        // places.
        Assert.Equal(1.5d * Math.Sin(2d), Program.ComputeSine(1d), 12);
    }
    [Fact]
    public void AutoDrawRaisesFrequencyByItsStepAndLeavesAmplitude() {
        Program.auto_draw(Program.A_STEP, Program.B_STEP);
        // One step raises frequency from 1 to 1.02.
        Assert.Equal(1.02d, Program.Frequency, 12);
        Assert.Equal(1.5d, Program.Amplitude);
    }
    [Fact]
    public void ArrowsChangeFrequencyAndAmplitudeAndOtherKeysNothing() {
        // Codes 39 and 38 (right, up) each add 0.1; 37 and 40 undo them, and 65 ('A') changes
        // nothing.
        Program.KeyPress(39);
        Program.KeyPress(38);
        Assert.Equal(1.1d, Program.Frequency, 12);
        Assert.Equal(1.6d, Program.Amplitude, 12);
        Program.KeyPress(37);
        Program.KeyPress(40);
        Program.KeyPress(65);
        Assert.Equal(1d, Program.Frequency, 12);
        Assert.Equal(1.5d, Program.Amplitude, 12);
    }
    [Fact]
    public void SSavesThePictureAsDrawn() {
        Program.win_init();
        Draw(Program.ComputeSine, -20d, 20d, -10d, 10d);
        // Key 83 ('S') writes the window to sv.png, which is read back below.
        Program.KeyPress(83);
        using (var picture = new Bitmap("sv.png")) {
            Assert.Equal(new Size(700, 400), picture.Size);
            // Column 100 is x = -20 + 100 * 40 / 700; y maps to (10 - y) * 20 pixels from the top.
            double y = 1.5d * Math.Sin(-20d + 100 * 40d / 700);
            // Column 100 gives x of about -14.29; the expected row is (10 - y) * 20 rounded.
            Assert.Equal(Color.Black.ToArgb(), picture.GetPixel(100, (int)Math.Round((10d - y) * 20d)).ToArgb());
        }
    }
    [Fact]
    public void EnsureInitializedTwiceAddsTheLocaleOnce() {
        // With the constructor's call, this makes three calls in all, and the locale must still
        // read "ru".
        Program.EnsureInitialized();
        Program.EnsureInitialized();
        Assert.Equal("ru", __CONFIG__["locale"]);
    }
}
