namespace EvreTix.Model
{
    public class M_Mis
    {
    }
}
