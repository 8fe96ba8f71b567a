// Stand-in for Zenject.ITickable: Zenject is not available here.
namespace Zenject
{
    public interface ITickable
    {
        void Tick();
    }
}
