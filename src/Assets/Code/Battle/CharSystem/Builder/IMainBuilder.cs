public interface IMainBuilder
{
    string Path { get; set; }
}
