/// <summary>
/// One link parsed out of href or coordinate markup: its type ("pos" for a coordinate) and two
/// arguments.
/// </summary>
public class LinkData
{
    public string linkType;
    public string linkArg1;
    public string linkArg2;
}
