// Stand-in for PostSharp's LocationInterceptionAspect (an aspect on a field or property whose
// get and set are routed through OnGetValue/OnSetValue by the weaver). Nothing weaves here: the
// advice is called explicitly with a LocationInterceptionArgs over the field or property.
namespace PostSharp.Aspects
{
    public abstract class LocationInterceptionAspect : Aspect
    {
        public virtual void OnGetValue(LocationInterceptionArgs args)
        {
            args.ProceedGetValue();
        }

        public virtual void OnSetValue(LocationInterceptionArgs args)
        {
            args.ProceedSetValue();
        }
    }
}
