/*
 * Tells whether a recovery handles one file or several.
 */
namespace UndoIt.Enums
{
    public enum RecoveryType
    {
        Single,
        Multiple
    }
}
