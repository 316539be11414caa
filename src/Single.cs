// 타입마다 하나, 처음 쓸 때 만든다
public static class Single<T> where T : class, new()
{
    static T m_Instance;

    public static T ins
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new T();
            return m_Instance;
        }
    }
}
