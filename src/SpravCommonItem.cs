namespace Client
{
    /// <summary>
    /// Common part of the reference-list items: the id and the name shown to the user.
    /// </summary>
    public class SpravCommonItem
    {
        public int Id;
        public string Name;
    }
}
