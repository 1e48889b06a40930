/// <summary>
/// Names two kinds of call: an item call and a method call.
/// </summary>
public enum ObjectCall
{
    ItemCall,
    MethodCall
}
