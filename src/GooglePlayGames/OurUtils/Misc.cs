namespace GooglePlayGames.OurUtils
{
    using System;

    public static class Misc
    {
        /// <summary>
        /// Returns the value; a null one throws ArgumentNullException.
        /// </summary>
        public static T CheckNotNull<T>(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            return value;
        }
    }
}
