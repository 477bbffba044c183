// Stand-in for the StoreKit billing plugin (iOS purchases): no purchase exists, so a restore
// restores nothing.
using System;

public static class StoreKitBinding
{
    public static void restoreCompletedTransactions()
    {
        Console.WriteLine("[StoreKitBinding] restoreCompletedTransactions: nothing to restore");
    }
}
