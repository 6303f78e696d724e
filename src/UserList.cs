using System.Collections.Generic;

namespace HD1CManager
{
    /// <summary>
    /// Shape of the downloaded user list: {"users":[ ... ]}.
    /// </summary>
    class UserList
    {
        public List<User> users { get; set; }
    }
}
