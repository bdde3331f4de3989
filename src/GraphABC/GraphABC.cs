using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace GraphABC {
    /// <summary>
    /// The graphics window: shows the picture drawn on and hands each key press to OnKeyDown.
    /// </summary>
    public class GraphABCWindow : Form {
        public Bitmap Picture = new Bitmap(1, 1);
        public string Title {
            set {
                GraphABC.Run(() => Text = value);
            }
        }
        /// <summary>
        /// Writes the picture now drawn to a PNG file.
        /// </summary>
        public void Save(string fileName) {
            lock (this) {
                Picture.Save(fileName, ImageFormat.Png);
            }
            return;
        }
        protected override void OnPaint(PaintEventArgs e) {
            lock (this) {
                e.Graphics.DrawImage(Picture, 0, 0);
            }
            return;
        }
        protected override void OnKeyDown(KeyEventArgs e) {
            GraphABC.OnKeyDown?.Invoke((int)e.KeyCode);
            return;
        }
        protected override void OnFormClosed(FormClosedEventArgs e) {
            // Closing the window ends the whole program, whose drawing loop never returns.
            Environment.Exit(0);
            return;
        }
    }

    /// <summary>
    /// The graphics module: one window, drawn on off screen from the program's thread.
    /// </summary>
    public static class GraphABC {
        public static readonly Color clBlack = Color.Black;
        public static Action<int> OnKeyDown;
        private static GraphABCWindow window;
        private static Brush fontBrush = Brushes.Black;
        private static bool locked;
        /// <summary>
        /// Opens the window with its message loop on a thread of its own and waits until it is shown.
        /// </summary>
        public static void __InitModule__() {
            var shown = new ManualResetEvent(false);
            new Thread(() => {
                window = new GraphABCWindow();
                window.Shown += (sender, e) => shown.Set();
                Application.Run(window);
            }) { IsBackground = true }.Start();
            shown.WaitOne();
            SetWindowSize(window.ClientSize.Width, window.ClientSize.Height);
            return;
        }
        public static GraphABCWindow Window() {
            return window;
        }
        /// <summary>
        /// Runs the action on the window's thread and waits for it.
        /// </summary>
        internal static void Run(Action action) {
            window.Invoke(action);
            return;
        }
        public static void SetWindowWidth(int width) {
            SetWindowSize(width, window.Picture.Height);
            return;
        }
        public static void SetWindowHeight(int height) {
            SetWindowSize(window.Picture.Width, height);
            return;
        }
        private static void SetWindowSize(int width, int height) {
            Run(() => window.ClientSize = new Size(width, height));
            lock (window) {
                window.Picture = new Bitmap(width, height);
            }
            Paint(g => g.Clear(Color.White));
            return;
        }
        public static void SetWindowIsFixedSize(bool fixedSize) {
            Run(() => window.FormBorderStyle = fixedSize ? FormBorderStyle.FixedSingle : FormBorderStyle.Sizable);
            return;
        }
        public static void SetFontColor(Color color) {
            fontBrush = new SolidBrush(color);
            return;
        }
        /// <summary>
        /// From now on the picture shows only on Redraw, so that each frame appears whole.
        /// </summary>
        public static void LockDrawing() {
            locked = true;
            return;
        }
        public static void Redraw() {
            Run(window.Refresh);
            return;
        }
        /// <summary>
        /// Draws on the picture, then shows it unless drawing is locked.
        /// </summary>
        private static void Paint(Action<Graphics> paint) {
            lock (window) {
                using (var g = Graphics.FromImage(window.Picture)) {
                    paint(g);
                }
            }
            if (!locked) {
                Redraw();
            }
            return;
        }
        /// <summary>
        /// Clears the picture and draws the axes and f: x from x1 at the left edge to x2 at the right,
        /// y from ymin at the bottom to ymax at the top.
        /// </summary>
        public static void Draw(Func<double, double> f, double x1, double x2, double ymin, double ymax) {
            Paint(g => {
                int width = window.Picture.Width, height = window.Picture.Height;
                double sx = width / (x2 - x1), sy = height / (ymax - ymin);
                var points = new PointF[width];
                for (int i = 0; i < width; i++) {
                    points[i] = new PointF(i, (float)((ymax - f(x1 + i / sx)) * sy));
                }
                g.Clear(Color.White);
                g.DrawLine(Pens.Gray, 0, (float)(ymax * sy), width, (float)(ymax * sy));
                g.DrawLine(Pens.Gray, (float)(-x1 * sx), 0, (float)(-x1 * sx), height);
                g.DrawLines(Pens.Black, points);
            });
            return;
        }
        public static void TextOut(int x, int y, string s) {
            Paint(g => g.DrawString(s, Control.DefaultFont, fontBrush, x, y));
            return;
        }
    }
}
