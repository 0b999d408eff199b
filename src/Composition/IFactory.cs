/*
 * Declares factory contracts that create a T from zero to four arguments. T is covariant and each
 * argument is contravariant, so factories convert to more general forms.
 */
namespace Fentedor.Revit.Composition
{
    public interface IFactory<out T>
    {
        T Create();
    }

    public interface IFactory<out T, in TArg>
    {
        T Create(TArg arg);
    }

    public interface IFactory<out T, in TArg1, in TArg2>
    {
        T Create(TArg1 arg1, TArg2 arg2);
    }

    public interface IFactory<out T, in TArg1, in TArg2, in TArg3>
    {
        T Create(TArg1 arg1, TArg2 arg2, TArg3 arg3);
    }

    public interface IFactory<out T, in TArg1, in TArg2, in TArg3, in TArg4>
    {
        T Create(TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4);
    }
}
