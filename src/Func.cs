/*
 * Declares a one-argument delegate; the verifiers type their end-of-buffer checks with it.
 */
namespace PmmSplitter
{
	delegate T2 Func<T1, T2>( T1 t1 );
}
