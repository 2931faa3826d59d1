/*
 * Wraps an undoable action as two delegates, each with a stored argument array. Do and Redo invoke
 * the forward delegate with the same arguments, and Undo invokes the reverse one.
 */
using System;

namespace MuLogical
{
    class ComCommand
    {
        private Delegate _doMethod;
        private Delegate _undoMethod;
        private Object[] _doParamater;
        private Object[] _undoParamater;

        //-------------------------------------------
        // function

        public ComCommand( Delegate doMethod, Object[] doParamater, Delegate undoMethod, Object[] undoParamater)
        {
            _doMethod = doMethod;
            _doParamater = doParamater;
            _undoMethod = undoMethod;
            _undoParamater = undoParamater;
        }

        public void Do()
        {
            // DynamicInvoke binds the array by position at run time, so it must match the
            // delegate's parameters in count and type or the call throws.
            _doMethod.DynamicInvoke(_doParamater);
        }

        public void Undo()
        {
            _undoMethod.DynamicInvoke(_undoParamater);
        }

        public void Redo()
        {
            _doMethod.DynamicInvoke(_doParamater);
        }
    }
}
