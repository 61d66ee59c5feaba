namespace MVCGeneratorXMLXML
{
    /// <summary>
    /// Base of the generated settings classes. They call none of its members.
    /// </summary>
    public class EntityBase
    {
    }
}
