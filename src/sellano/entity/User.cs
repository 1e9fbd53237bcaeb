/*
 * Mutable data holder pairing an integer level, a name and a token with a list of detail strings.
 */
using System.Collections.Generic;

namespace sellano.entity
{
    public class User
    {
        public int Level { get; set; }
        public string UserName { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// Starts null, because neither an initializer nor the constructor creates the list.
        /// </summary>
        public List<string> Details { get; set; }
        public User():base()
        {

        }
    }
}
