/// <summary>
/// The drag component under the name that sugarCoiderscript adds to cane1.
/// </summary>
public class Drag1 : Drag {
}
