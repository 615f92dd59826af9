#!/bin/sh
# Stand-in for rejestr.bat, the installation's script that registers the service's COM components
# again. There is no COM on this machine, so it registers nothing and says so.
echo "rejestr.bat stand-in: no COM here, nothing was registered"
