/*
 * Module with an empty initialiser, called once at program start-up.
 */
namespace PABCExtensions {
    public static class PABCExtensions {
        public static void __InitModule__() {
            return;
        }
    }
}
