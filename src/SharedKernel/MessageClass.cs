namespace SharedKernel;

public class MessageClass
{
    public int StatusId { get; set; }
    public string Message { get; set; }
}

public class MessageClass<T> : MessageClass
{
    public T Data { get; set; }
}
