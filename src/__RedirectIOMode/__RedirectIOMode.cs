/*
 * Module with an empty initialiser, called first at program start-up.
 */
namespace __RedirectIOMode {
    public static class __RedirectIOMode {
        public static void __InitModule__() {
            return;
        }
    }
}
