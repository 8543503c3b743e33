using System;
namespace Injection_Toolbox
{
    /// <summary>
    /// Wraps System.Random. The type is serializable so that Clone can copy it by a serialize round
    /// trip.
    /// </summary>
    [Serializable()]
    public class myRandom : ICloneable
    {
        private Random mRandom;
        private bool _manual;
        /// <summary>
        /// If the randome number has been generated manually.
        /// Please see Clone() method of this class.
        /// </summary>
        public bool Manual
        {
            set
            {
                _manual = value;
            }
            get
            {
                return _manual;
            }
        }
        /// <summary>
        /// Constructs a random number generator using the seed given.
        /// </summary>
        public myRandom(int number)
        {
            // The same seed gives the same sequence on the same runtime.
            mRandom = new Random(number);
        }
        /// <summary>
        /// Constructs a random number generator using defaults (current time based
        /// seed).
        /// </summary>
        public myRandom()
        {
            // The seed comes from the clock, so instances made in quick succession can yield
            // identical sequences.
            mRandom = new Random();
        }
        /// <summary>
        /// Next randome number
        /// </summary>
        /// <returns>
        /// Next randome number
        /// </returns>
        public int Next()
        {
            return (mRandom.Next());
        }
        /// <summary>
        /// Next randome number in the given range.
        /// </summary>
        /// <param name="min">
        /// Minimum 
        /// </param>
        /// <param name="max">
        /// Maximum 
        /// </param>
        /// <returns>
        /// Next randome number in the given range
        /// </returns>
        public int Next(int min, int max)
        {
            // max is exclusive and must not be less than min, otherwise
            // ArgumentOutOfRangeException is thrown. For example, Next(1, 7) returns 1 to 6.
            return (mRandom.Next(min, max));
        }
        /// <summary>
        /// Convert to System.Random 
        /// </summary>
        /// <returns>
        /// Random number
        /// </returns>
        public System.Random GetRandom()
        {
            // Returns the wrapped instance itself, so drawing from it advances this object's
            // sequence too.
            return (mRandom);
        }
        /// <summary>
        /// Clone this object so that returned random number will repeat itself from the
        /// beginning.
        /// </summary>
        /// <returns>
        /// Cloned object
        /// </returns>
        public object Clone()
        {
            // The round trip copies every field, including the generator's state and Manual, so
            // the copy yields the numbers the original would yield next.
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            System.Runtime.Serialization.DataContractSerializer serializer =
                new System.Runtime.Serialization.DataContractSerializer(typeof(myRandom));
            serializer.WriteObject(memoryStream, this);
            memoryStream.Position = 0; // Go to the beginning of the stream
            object scrap = serializer.ReadObject(memoryStream);
            memoryStream.Close();
            return scrap;
        }
    } // Class myRandom
}
