/*
 * Animates a sine curve. Start-up runs each module initialiser once, then sizes the window to 700
 * by 400, locks drawing and loops forever. Each frame raises Frequency by a fixed step and redraws
 * the curve over x from -20 to 20 and y from -10 to 10. It then writes both values at the top
 * left, shows the picture and pauses. ComputeSine reads the shared Frequency and Amplitude during
 * every Draw.
 */
using GraphABC;
using PABCSystem;
using static GraphABC.GraphABC;
using static PABCSystem.PABCSystem;

namespace sinusoid_drawer {
    [ModuleInfo(count = 4, Modules = "\u0010__RedirectIOMode\u0008GraphABC\nPABCSystem\u000EPABCExtensions")]
    public class Program {
        public const int A_DEFAULT = 1;
        public const double B_DEFAULT = 1.5d;
        public const bool MANUAL_MODE = false;
        public const int SPEED = 16;
        public const double A_STEP = 0.02d;
        /// <summary>
        /// Amplitude change per frame; zero keeps the curve's height fixed.
        /// </summary>
        public const int B_STEP = 0;
        public static double Frequency;
        public static double Amplitude;
        public static bool IsInitialized;
        public static void Main() {
            EnsureInitialized();
            Prepare();
            // RunAnimation loops without end; the process stops when the window is closed, since
            // its close handler exits.
            RunAnimation();
            PABCSystem.PABCSystem.__FinalizeModule__();
        }
        public static void win_init() {
            SetWindowWidth(700);
            SetWindowHeight(400);
            SetWindowIsFixedSize(true);
            Window().Title = "Sinusoid drawer";
            return;
        }
        /// <summary>
        /// With Frequency 1 and Amplitude 1.5, x = π/2 gives 1.5; x = 0 returns 0 through the
        /// guard, as sin would.
        /// </summary>
        public static double ComputeSine(double x) {
            double y = default;
            if (x != 0d) {
                y = Sin(x * Frequency) * Amplitude;
            }
            
            return y;
        }
        public static void KeyPress(int key) {
            // These are Windows Forms key codes: 37 and 39 are the left and right arrows, 38 and
            // 40 up and down, 83 is S.
            switch (key) {
                case 37: {
                    Frequency -= 0.1d;
                    break;
                }
                case 39: {
                    Frequency += 0.1d;
                    break;
                }
                case 38: {
                    Amplitude += 0.1d;
                    break;
                }
                case 40: {
                    Amplitude -= 0.1d;
                    break;
                }
                case 83: {
                    Window().Save("sv.png");
                    break;
                }
            }
            Draw(ComputeSine, -20d, 20d, -10d, 10d);
            TextOut(2, 2, "a = " + Frequency + " b = " + Amplitude);
            Redraw();
            return;
        }
        public static void auto_draw(double a_step, double b_step) {
            Frequency += a_step;
            Amplitude += b_step;
            Draw(ComputeSine, -20d, 20d, -10d, 10d);
            TextOut(2, 2, "a = " + Frequency + " b = " + Amplitude);
            Redraw();
            Sleep(SPEED);
            return;
        }
        public static void RunAnimation() {
            // Set before the first Draw, because ComputeSine reads both fields.
            Frequency = A_DEFAULT;
            Amplitude = B_DEFAULT;
            SetFontColor(clBlack);
            win_init();
            // Once locked, Draw and TextOut paint only off screen, so the curve and label appear
            // together at each explicit Redraw.
            LockDrawing();
            Draw(ComputeSine, -20d, 20d, -10d, 10d);
            TextOut(2, 2, "a = " + Frequency + " b = " + Amplitude);
            Redraw();
            while (true) {
                if (MANUAL_MODE) {
                    OnKeyDown = KeyPress;
                } else {
                    auto_draw(A_STEP, B_STEP);
                }
            }
        }
        public static void EnsureInitialized() {
            if (!IsInitialized) {
                // Set first so that a repeat call skips the Add calls, which would throw on
                // existing keys.
                IsInitialized = true;
                __CONFIG__.Add("locale", "ru");
                __CONFIG__.Add("full_locale", "ru-RU");
                __RedirectIOMode.__RedirectIOMode.__InitModule__();
                GraphABC.GraphABC.__InitModule__();
                PABCSystem.PABCSystem.__InitModule__();
                PABCExtensions.PABCExtensions.__InitModule__();
            }
            return;
        }
        public static void Prepare() {
            return;
        }
    }
}
