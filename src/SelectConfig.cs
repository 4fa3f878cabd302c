 /// <summary>
 /// One entry of the select config table, identified by ID and holding title, role and description
 /// texts, a locked-state description and two integers, Lock and LockID.
 /// </summary>
 public class SelectConfig
{
    private int m_ID;
    private string m_Title;
    private string m_Role;
    private string m_Describe;
    private string m_LockDescribe;
    private int m_Lock;
    private int m_LockID;

    /// <summary>
    /// ID is the key SelectConfigData.GetDataWithID matches on; every property just wraps its field
    /// with no checks, so any value set is kept as is.
    /// </summary>
    public int ID
    {
        get
        {
            return m_ID;
        }
        set
        {
            m_ID = value;
        }
    }

    public string Title
    {
        get
        {
            return m_Title;
        }
        set
        {
            m_Title = value;
        }
    }

    public string Role
    {
        get
        {
            return m_Role;
        }
        set
        {
            m_Role = value;
        }
    }

    public string Describe
    {
        get
        {
            return m_Describe;
        }
        set
        {
            m_Describe = value;
        }
    }

    public string LockDescribe
    {
        get
        {
            return m_LockDescribe;
        }
        set
        {
            m_LockDescribe = value;
        }
    }
    public int Lock
    {
        get
        {
            return m_Lock;
        }
        set
        {
            m_Lock = value;
        }
    }
    public int LockID
    {
        get
        {
            return m_LockID;
        }
        set
        {
            m_LockID = value;
        }
    }

}
