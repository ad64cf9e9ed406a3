public interface IFacade
{
    void Start();

    void Update();

    void End();
}
