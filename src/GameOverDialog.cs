/// <summary>
/// Declares an empty class with no fields, methods or base class.
/// </summary>
public class GameOverDialog {
}
