namespace NorviBex
{
    /// <summary>
    /// A stored row; LocalDb.SaveItem inserts it while Id is zero and updates it after.
    /// </summary>
    public interface IModelWithId
    {
        int Id { get; set; }
    }
}
