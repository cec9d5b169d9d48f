namespace NorviBex
{
    /// <summary>
    /// Success without Modified means the stored copy is still current; Json and Etag are then
    /// empty.
    /// </summary>
    public class JsonServiceResult
    {
        public bool Success { get; set; }
        public bool Modified { get; set; }
        public string Json { get; set; }
        public string Etag { get; set; }
    }
}
