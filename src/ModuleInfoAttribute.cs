/// <summary>
/// Attribute carrying a module list string and a count, as public fields.
/// </summary>
public class ModuleInfoAttribute : System.Attribute {
    public string Modules;
    public int count;
}
