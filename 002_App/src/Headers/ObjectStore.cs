namespace Headers
{
    using System.Collections;

    /// <summary>
    /// The connections to other machines, by session key.
    /// </summary>
    internal class ObjectStore
    {
        private static Hashtable objects = new Hashtable();

        public static object Get(string key)
        {
            return objects[key];
        }

        public static void Add(string key, object connection)
        {
            objects[key] = connection;
        }
    }
}
