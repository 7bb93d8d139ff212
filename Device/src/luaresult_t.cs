namespace Bravevia.MotionControl
{
    public enum luaresult_t
    {
        /// <summary>
        /// Values up to 4 mean success and name the result kind; 5 and above are errors.
        /// </summary>
        LUARESULT_OK_NO_RESULT = 0,
        LUARESULT_OK_NUMBER_RESULT = 1,
        LUARESULT_OK_BOOL_RESULT,
        LUARESULT_OK_STRING_RESULT,
        /// <summary>
        /// Covers non-finite and userdata values that fit no other result kind.
        /// </summary>
        LUARESULT_OK_OTHER_RESULT,			/* LUARESULT_OK_NAN_RESULT, LUARESULT_OK_USERDATA_RESULT, LUARESULT_OK_INFINITY_RESULT, -INFINITY, etc. */
        LUARESULT_ERRRUN,						/* A runtime error. */
        LUARESULT_ERRSYNTAX,					/* Syntax error during precompilation. */
        LUARESULT_ERRMEM,						/* Memory allocation (out of memory) error. */
        LUARESULT_ERRGCMM,						/* Garbage collector error. */
        LUARESULT_ERRERR,						/* Error while running the error handler function. */
        LUARESULT_ERROTHER
    };
}
