/*
 * Holds an HTTP call's outcome: any exception, plus a typed result in the generic form.
 */
using System;
using Windows.Data.Json;

namespace BrareRo.Helper
{
    public class HttpResponseArgs
    {
        public Exception Error { get; set; }
    }

    public class HttpResponseArgs<T>
    {
        public Exception Error { get; set; }
        public T Result { get; set; }
    }
}
