public interface IEnemyBuilder
{
    string Path { get; set; }
}
