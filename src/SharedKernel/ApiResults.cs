namespace SharedKernel;

public static class ApiResults
{
    public static MessageClass<T> Success<T>(this T data, string message) =>
        new() { StatusId = 1, Message = message, Data = data };
}
