namespace rbsForm
{
    /// <summary>
    /// One diameter row of the current segment, with its d² probability and the running total of
    /// those probabilities.
    /// </summary>
    public class RowData
    {
        public float d;
        public float d2;
        public float branchProb;
        public float cumBrnchPrb;
    }
}
