namespace rbsForm
{
    /// <summary>
    /// One sample branch: where it was drawn, the product of the row probabilities along its path,
    /// and its weight.
    /// </summary>
    public class Branch
    {
        public bool selected;
        public bool measured;
        public bool wait;
        public float d;
        public float weight;
        public float cumProb;
        public float expFact;
        public int segNum;
        public int sampleNum;

        /// <summary>
        /// Expands the weight by the probability with which the branch was drawn.
        /// </summary>
        public void calcExpFact()
        {
            expFact = weight / cumProb;
        }
    }
}
