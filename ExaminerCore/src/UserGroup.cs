/*
 * A group of users whose pending exams are offered to every member, plus a list of member Guids.
 */
using System.Collections.Generic;

namespace Examiner
{
    [System.Serializable]
    public class UserGroup : Examinee
    {
        private List<System.Guid> _userGuids = new List<System.Guid>();

        public List<System.Guid> Users
        {
            get { return _userGuids; }
        } 
    }
}
