/*
 * A state's code and name.
 */
namespace Domain.External.Dtos.States;

public class StateDto
{
    public string StateCode { get; set; }
    public string StateName { get; set; }
}
